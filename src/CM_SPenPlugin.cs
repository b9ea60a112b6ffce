/*
 * Connects to the current Android activity through AndroidJavaClass to read touch pointers,
 * pointer size, screen size and ringer mode, and to call goToSCanvas. Awake stores the component
 * in a static field, so Instance() returns null until Awake has run.
 */
using UnityEngine;

public class CM_SPenPlugin : CM_BasePlugin
{
		private AndroidJavaClass		m_rPlayerClass;
		private AndroidJavaObject		m_rCurrentActivityObject = null;
		
		private int		m_iScreenWidth;
		private int		m_iScreenHeight;
		
		private static CM_SPenPlugin	m_rPluginReference = null;
		
		public
		void		Awake()
		{	
			m_rPluginReference = this;

			m_rPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			m_rCurrentActivityObject = m_rPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
			
			m_iScreenWidth  = m_rCurrentActivityObject.Call<int>("getWidth");
			m_iScreenHeight = m_rCurrentActivityObject.Call<int>("getHeight");
			
			//* WORK AROUND FOR VERY FIRST FRAMES ON THE NOTE!
			m_iScreenWidth  = (m_iScreenWidth == 0) ? 800 : m_iScreenWidth;
			// Width and height fall back separately, to 800 and 1280, when the activity reports
			// zero.
			m_iScreenHeight = (m_iScreenHeight == 0) ? 1280 : m_iScreenHeight;
			
			if (Debug.isDebugBuild)
			{
				Debug.Log("CM_SPenPlugin.Awake() -> Screen metrics (w x h): " + m_iScreenWidth + "x" + m_iScreenHeight); 
			}
		}
		
		public
		int			PointerCount
		{
			get
			{

				return m_rCurrentActivityObject.Call<int>("getPointerCount");
			}
		}
		
		public
		int			GetPointerId(int iPointerIndex)
		{

			return m_rCurrentActivityObject.Call<int>("getPointerId", iPointerIndex);
		}
		
		public
		bool		IsStylusTouch
		{
			get
			{
				// A touch counts as stylus when the size reported for pointer index 0 is zero or
				// less.
				if(m_rCurrentActivityObject.Call<float>("getSize", 0) > 0.00f)
				{
					return false;
				}
				
				return true;
			}
		}
		
		public
		float		GetX(int iPointerIndex)
		{

			return m_rCurrentActivityObject.Call<float>("getX", iPointerIndex);
		}
		
		public
		float		GetY(int iPointerIndex)
		{

			// Y is flipped against the stored height: with the 1280 fallback, a Java y of 200
			// becomes 1080.
			return m_iScreenHeight - m_rCurrentActivityObject.Call<float>("getY", iPointerIndex);
		}
		
		public
		int			ScreenWidth
		{
			get
			{
				return m_iScreenWidth;
			}
		}
		
		public
		int			ScreenHeight
		{
			get
			{
				return m_iScreenHeight;
			}
		}		
		
		public
		bool		isRingerModeNormal
		{
			get
			{
				return m_rCurrentActivityObject.Call<bool>("isRingerModeNormal");
			}
		}		
		
		public 
		void goToSCanvas() 
		{
			m_rCurrentActivityObject.Call("goToSCanvas");
		}	

		public static CM_SPenPlugin	Instance()
		{
			return m_rPluginReference;
		}
}
