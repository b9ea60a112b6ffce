// Stand-in for Unity's GUI drawing (UnityEngine): Rect, Texture2D, Resources and GUI. Nothing is
// rendered; GUI keeps a list of what was drawn (texture name, screen rect, texture coordinates),
// so the host can show it. The game's art is not here: Resources.Load gives a blank texture.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float fX, float fY, float fWidth, float fHeight) { x = fX; y = fY; width = fWidth; height = fHeight; }
    }

    public class Object
    {
        public string name;
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int iWidth, int iHeight) { width = iWidth; height = iHeight; }
    }

    public static class Resources
    {
        /// <summary>
        /// Every resource is a blank 128x128 placeholder named after its path.
        /// </summary>
        public static Object Load(string strPath)
        {
            Texture2D rTexture = new Texture2D(128, 128);
            rTexture.name = strPath;
            return (rTexture);
        }
    }

    public static class GUI
    {
        public class Draw
        {
            public string m_strTexture;
            public Rect m_rPosition;
            public Rect m_rTexCoords;
            public float m_fTime;
        }

        /// <summary>
        /// Every draw since the host last cleared the list, in order.
        /// </summary>
        public static readonly List<Draw> m_slDraws = new List<Draw>();

        public static void DrawTextureWithTexCoords(Rect rPosition, Texture2D rImage, Rect rTexCoords)
        {
            Draw rDraw = new Draw();
            rDraw.m_strTexture = rImage.name;
            rDraw.m_rPosition = rPosition;
            rDraw.m_rTexCoords = rTexCoords;
            rDraw.m_fTime = Time.time;
            m_slDraws.Add(rDraw);
        }
    }
}
