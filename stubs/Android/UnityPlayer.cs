// Stand-in for the Android device and the game's Java activity (com.unity3d.player.UnityPlayer and
// its currentActivity): there is no device here, so the activity holds what the host sets, the
// screen size (0x0 as on the first frames of some devices), the touch pointers and the ringer
// mode, and records each goToSCanvas call.
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject(new UnityPlayerActivity());
    }

    public class UnityPlayerActivity
    {
        public class Pointer
        {
            public int m_iId;
            public float m_fX;
            public float m_fY;
            public float m_fSize;

            public Pointer(int iId, float fX, float fY, float fSize) { m_iId = iId; m_fX = fX; m_fY = fY; m_fSize = fSize; }
        }

        public static int m_siScreenWidth = 0;
        public static int m_siScreenHeight = 0;
        public static bool m_sbRingerModeNormal = true;
        public static readonly List<Pointer> m_slPointers = new List<Pointer>();
        public static int m_siSCanvasCalls = 0;

        public int getWidth() { return (m_siScreenWidth); }
        public int getHeight() { return (m_siScreenHeight); }
        public int getPointerCount() { return (m_slPointers.Count); }
        public int getPointerId(int iPointerIndex) { return (m_slPointers[iPointerIndex].m_iId); }
        public float getX(int iPointerIndex) { return (m_slPointers[iPointerIndex].m_fX); }
        public float getY(int iPointerIndex) { return (m_slPointers[iPointerIndex].m_fY); }
        public float getSize(int iPointerIndex) { return (m_slPointers[iPointerIndex].m_fSize); }
        public bool isRingerModeNormal() { return (m_sbRingerModeNormal); }

        public void goToSCanvas()
        {
            m_siSCanvasCalls++;
            System.Console.WriteLine("Device -> S Canvas opened (" + m_siSCanvasCalls + ")");
        }
    }
}
