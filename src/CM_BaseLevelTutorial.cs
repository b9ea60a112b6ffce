/*
 * Sets up the base tutorial for a level: virtual properties tell the level which player actions
 * are allowed, and OnGUI draws timed on-screen hints (a play-button blink, a point-up animation, a
 * zoom-in animation and an undo hint). FixedUpdate first moves the queued NextState into
 * CurrentState, then reads MessageHandler messages to set or clear a failed-play flag. That flag
 * hides the play blink and decides when the undo hint appears. Each hint keeps its schedule in
 * Time.time timestamp fields, where a value of zero means "not started". GetGUIComponentState
 * looks up how each HUD element should appear in the current state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CM_BaseLevelTutorial
{	
	/* INSTANCE PROPERTIES */
	
	private		TutorialName					m_eTutorialName					= TutorialName.TUTORIAL_BASE;
	
	/// <summary>
	/// int.MinValue means "no state"; GetGUIComponentState returns STATE_ON while this is negative,
	/// without touching the matrix.
	/// </summary>
	private		int								m_iCurrentState					= int.MinValue;
	
	/// <summary>
	/// Queued state that ChangeState copies into m_iCurrentState on the next FixedUpdate.
	/// </summary>
	private		int								m_iNextState					= int.MinValue;

	//*	PLAY BLINK TUTORIAL
	private		readonly int					m_iBlinkPlay_Iterations			= 3;
	/// <summary>
	/// Three cycles of 0.15 s visible plus 0.15 s hidden make a 0.9 s blink, followed by an 8 s
	/// wait before it replays.
	/// </summary>
	private		readonly float					m_fBlinkPlay_VisibleTime		= 0.15f;
	private		readonly float					m_fBlinkPlay_InvisibleTime		= 0.15f;
	private		readonly float					m_fBlinkPlay_TimeBeforeReplay	= 8.00f;

	private		Vector2							m_v2PlayBlinkTexturePos 		= Vector2.zero;
	
	private		bool							m_bShowPlayBlink				= false;
	private		int								m_iBlinkPlay_CurrentIteration	= 0;
	/// <summary>
	/// Zero means the blink has not started; OnGUI sets it to Time.time on the first frame the
	/// blink is shown and resets it to zero to restart.
	/// </summary>
	private		float							m_fBlinkPlay_StartAnimationTimeStamp;
	private		CM_GUITexture					m_rPlayButtonBlinkTexture;

	//*	POINT UP TUTORIAL
	private		readonly int					m_iPointUpIterations			= 2;
	/// <summary>
	/// One pass plays the 16-frame strip three times at 30 fps; there are two passes, with a 1 s
	/// pause after each.
	/// </summary>
	private		readonly int					m_iPointUpSingleLoopIterations	= 3;
	private		readonly int					m_iPointUp_TotalFrames			= 16;
	private		readonly int					m_iPointUp_FrameRate			= 30;
	private		readonly float					m_fPointUp_TimeBeforeReplay		= 1.00f;
	
	private		Vector2							m_v2PointUpTexturePos			= Vector2.zero;
	
	/// <summary>
	/// Zero until the first run-state start, so the point-up block draws nothing before then.
	/// </summary>
	private 	float							m_fPointUp_EndSingleLoopTimeStamp	;
	/// <summary>
	/// Zero during an animation pass; otherwise it holds the time at which the current pause ends.
	/// </summary>
	private 	float							m_fPointUp_RestartAnimTimeStamp		;
	private 	float							m_fPointUp_ShutdownTimeStamp		;	
	private 	CM_GUITexture					m_rPointUpTexture					;
	
	//*	ZOOM IN TUTORIAL
	private		float		m_fStartTime;
	
	private		bool		m_bZoomInHintStarted;
	
	/// <summary>
	/// Used only as a gate: the zoom animation plays while its value is at least 1 and stops while
	/// it is at most 0.
	/// </summary>
	private		CM_FloatInterpolator			m_rBlinkInterpolator				;
	private		CM_GUITexture					m_rZoomInTexture					;
	
	/// <summary>
	/// 26 frames at 20 fps give 1.3 s per loop of the zoom-in strip.
	/// </summary>
	private		readonly int					m_iZoomIn_TotalFrames				= 26;
	private		readonly int					m_iZoomIn_FrameRate					= 20;
	
	private		Vector2							m_vZoomInTexturePos 				= Vector2.zero;
	
	
	protected	CM_GUIComponent.States[,]	m_mHUDComponentsStatus;			// matrix. First Index -> STATE, Second index -> HUD element
	protected	CM_MessageHandler			m_rMessageHandler				= null;	
	
	protected 	CM_HintMenu					m_rHintMenu						= null;
	
	protected	CM_Level					m_rGameLevel					;


	//* Miscellanous
	private bool						m_bPlayFailed					= false;
	
	//* Undo Tutorial
	private bool						m_bUndoHintShown				= false;
	/// <summary>
	/// Created disabled; FixedUpdate enables it only in the base tutorial, after a failed play,
	/// when the edit phase starts.
	/// </summary>
	private CM_UndoHint					m_rOrdinaryUndoHint				= null;	
	
	public
	CM_BaseLevelTutorial(CM_Level rGameLevel)
	{
	  // Reads the tutorial type from the scene data entry for the current world and level.
	  m_eTutorialName = CM_SceneData.m_WorldsLevelsData[CM_AppDataManager.Instance().CurrentWorld][CM_AppDataManager.Instance().CurrentLevel].m_eTutorialName;
		
		
		m_rGameLevel = rGameLevel;	
		
		m_iCurrentState = int.MinValue;
		m_iNextState		= int.MinValue;
		m_rGameLevel = rGameLevel;
				
		m_v2PlayBlinkTexturePos = CM_GUILayouts.GetScaledComponentPosition(CM_GUILayouts.GUIComponentNames.NAME_HUD_PLAY);
		m_rPlayButtonBlinkTexture = new CM_GUITexture(CM_Utils.m_sdictTextureNames[CM_Utils.TextureId.TEXTUREID_HUD_PLAY_HIGHLIGHTED]);
	
		m_v2PointUpTexturePos = CM_GUILayouts.GetScaledComponentPosition(CM_GUILayouts.GUIComponentNames.NAME_HUD_SNAPSHOT);
		// The point-up hint sits at the snapshot button position plus a layout offset.
		m_v2PointUpTexturePos += CM_GUILayouts.GetScaledComponentPosition(CM_GUILayouts.GUIComponentNames.NAME_HINT_ANIM_POINTUP_OFFSET);
	
		m_rPointUpTexture 	= new CM_GUITexture(CM_Utils.m_sdictTextureNames[CM_Utils.TextureId.TEXTUREID_HINT_POINTUP], m_iPointUp_TotalFrames, m_iPointUp_FrameRate, true);
		m_rZoomInTexture 		= new CM_GUITexture(CM_Utils.m_sdictTextureNames[CM_Utils.TextureId.TEXTUREID_HINT_ZOOMIN], m_iZoomIn_TotalFrames, m_iZoomIn_FrameRate, true);		
		m_vZoomInTexturePos	= CM_GUILayouts.GetScaledComponentPosition(CM_GUILayouts.GUIComponentNames.NAME_SCREENCENTER);

		m_rBlinkInterpolator = new CM_FloatInterpolator(CM_IntMethod.InterpolatorType.IT_BLINK_AND_PAUSE);
		
		// The zoom-in hint cannot begin until 3 s after this object is built.
		m_fStartTime = Time.time + 3.00f;
		
		// After restarting from a loss, the blink starts suppressed and the undo hint can appear
		// at the next edit-phase message.
		if(CM_AppDataManager.Instance().RestartLevel == CM_AppDataManager.RestartType.RESTART_FROM_LOSE)
		{
			m_bPlayFailed = true;
		}	
		
		m_rOrdinaryUndoHint = new CM_UndoHint(m_rGameLevel, true);	
		m_rOrdinaryUndoHint.Enable = false;
		
	  m_rMessageHandler = new CM_MessageHandler();
	}
	
	/* INSTANCE PROPERTIES */
	
	protected
	int			CurrentState
	{
		get
		{
			return m_iCurrentState;
		}
	}
	
	protected
	int			NextState
	{
		get
		{
			return m_iNextState;
		}
		set
		{
			m_iNextState = value;
		}
	}
	
	public
	CM_MessageHandler		MessageHandler
	{
		get
		{
			return m_rMessageHandler;
		}
	}
	

	
	/* INSTANCE METHODS */
	
	public
	virtual
	bool	CanShowDeletedPoints
	{
		get
		{
			return true;
		}
	}
	
	public
	virtual
	bool	CanDraw
	{
		get
		{
			return true;
		}
	}
	
	public
	virtual
	bool	CanTrace
	{
		get
		{
			return true;
		}
	}
	
	public
	virtual
	bool	CanUndo
	{
		get
		{
			return true;
		}
	}
	
	public
	virtual
	bool	ScreeenshotUsed
	{
		get
		{
			return CM_AppDataManager.Instance().ScreeenshotUsed;
		}		
	}
	
	public
	virtual
	bool	ZoomUsed
	{
		get
		{
			return CM_AppDataManager.Instance().ZoomUsed;
		}	
	}	

	/// <summary>
	/// Returns false while no hint menu is set; nothing in this class assigns one.
	/// </summary>
	public
	bool HintMenuEnabled
	{
		get
		{
			bool result = false;
			if (this.m_rHintMenu != null)
			{
				result = m_rHintMenu.Enable;
			}
			return result;
		}
	}

	public
	virtual
	bool	CanShowPlayBlink()
	{
		return !m_bPlayFailed;
	}

	public 
	virtual
	void	FixedUpdate()
	{
		// The queued state is applied before messages are handled, so a NextState set during the
		// previous step takes effect now.
		ChangeState();
			
		/* Check if the tutorial should be marked as failed */	
		if(MessageHandler.ReceivedMessageWithID(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE)!= null)
		{
			m_bPlayFailed = true;
		}
		
		
		if(m_eTutorialName == TutorialName.TUTORIAL_BASE)
		{
			if(MessageHandler.ReceivedMessageWithID(MessageID.MSGID_GAME_START_EDIT_PHASE)!= null)
			{
				// m_bUndoHintShown stops repeated edit-phase messages from initialising the hint
				// again until a run phase clears it.
				if(!m_bUndoHintShown)
				{
					if(m_bPlayFailed)
					{
						m_rOrdinaryUndoHint.Enable = true;
						m_rOrdinaryUndoHint.Initialize();
							
						m_bUndoHintShown = true;	
					}
				}				
			}
		}		
		
		// Starting a run clears the failure and hides the undo hint, so it can appear again after
		// the next failure.
		if(MessageHandler.ReceivedMessageWithID(MessageID.MSGID_GAME_START_RUN_PHASE)!= null)
		{
			m_bPlayFailed = false;
			m_bUndoHintShown = false;
			m_rOrdinaryUndoHint.Enable = false;
		}
		
		
		
		if(m_bPlayFailed)
		{	
			// While failed, entering the MODE_DRAWING_RIGHT or MODE_TRACING_RIGHT touch mode
			// clears the flag, which lets the play blink show again; the undo hint stays enabled
			// until the next run phase.
			if((m_rGameLevel.PathManager.TouchState == CM_PathManager.TouchMode.MODE_DRAWING_RIGHT)||(m_rGameLevel.PathManager.TouchState == CM_PathManager.TouchMode.MODE_TRACING_RIGHT))
			{
				m_bPlayFailed = false;
			}
		}
	}
	
	
	public
	virtual
	void	Update()
	{
		m_rOrdinaryUndoHint.Update();
	}
	
	public
	virtual
	void	ChangeState()
	{
		// Because NextState is reset every step, CurrentState returns to int.MinValue one step
		// later unless NextState is set again.
		m_iCurrentState = m_iNextState;
		m_iNextState = int.MinValue;
	}	
	
	public
	virtual
	void	OnGUI()
	{
		m_rOrdinaryUndoHint.OnGUI();
		
			
		for(CM_SmellPoint smellPoint=m_rGameLevel.PathManager.StartPoint; smellPoint != null; smellPoint=smellPoint.Next)
		{
		}
		
		
		// Hints are drawn only in the edit and run states.
		if((m_rGameLevel.CurrentState == CM_Level.State.STATE_EDIT) || (m_rGameLevel.CurrentState == CM_Level.State.STATE_RUN))
		{
			if ((CanShowPlayBlink())
			  && (m_rGameLevel.CurrentState == CM_Level.State.STATE_EDIT))
			{				
				Vector3 v3CellPosMouse = Vector3.zero;
				// Only the first mouse's cell is used; with no mice the cell stays Vector3.zero.
				List<CM_LevelObject> lAllMice = m_rGameLevel.GetLevelObjectsWithType(CM_LevelObject.Type.TYPE_MOUSE);
				foreach(CM_Rodent rMouse in lAllMice)
				{
					v3CellPosMouse = m_rGameLevel.WorldDescriptor.GetCellFromWorldPosition(rMouse.transform.position);
					break;
				}			
				
				m_bShowPlayBlink = false;
			
				// The blink is shown when any point on the path lies in the same cell as that
				// mouse.
				for(CM_SmellPoint rSmellPoint = m_rGameLevel.PathManager.StartPoint; rSmellPoint != null; rSmellPoint=rSmellPoint.Next)
				{
					Vector3 v3SmellPointPos = m_rGameLevel.WorldDescriptor.GetCellFromWorldPosition(rSmellPoint.Point);
					
					if(v3SmellPointPos == v3CellPosMouse)
					{
						m_bShowPlayBlink = true;
					}
				}
			
		
				float fTimeStepIn	 = m_iBlinkPlay_Iterations * (m_fBlinkPlay_VisibleTime + m_fBlinkPlay_InvisibleTime);
			
				if(m_bShowPlayBlink)
				{
					if (m_fBlinkPlay_StartAnimationTimeStamp == 0.00f)
					{
						m_fBlinkPlay_StartAnimationTimeStamp = Time.time;
					}
					
					if(m_iBlinkPlay_CurrentIteration < m_iBlinkPlay_Iterations)
					{
						#region Play Button
						// For iteration 1 the button is drawn until start + 0.45 s; it stays
						// hidden until start + 0.6 s, and then the iteration count goes up.
						float fVisibleTimeStamp   = m_fBlinkPlay_VisibleTime + m_iBlinkPlay_CurrentIteration * (m_fBlinkPlay_VisibleTime + m_fBlinkPlay_InvisibleTime);
						float fInvisibleTimeStamp = (m_iBlinkPlay_CurrentIteration+1) * (m_fBlinkPlay_VisibleTime + m_fBlinkPlay_InvisibleTime);
			
						if(Time.time < m_fBlinkPlay_StartAnimationTimeStamp + fVisibleTimeStamp)
						{		
							m_rPlayButtonBlinkTexture.UpdateAndDraw(m_v2PlayBlinkTexturePos, false, true);
						}
						else if(Time.time > m_fBlinkPlay_StartAnimationTimeStamp + fInvisibleTimeStamp)
						{
							++m_iBlinkPlay_CurrentIteration;
						}
						#endregion
					}
					else if(Time.time > m_fBlinkPlay_StartAnimationTimeStamp + fTimeStepIn + m_fBlinkPlay_TimeBeforeReplay)
					{
						//*  Restart animation AFTER a certain amount of time
						m_fBlinkPlay_StartAnimationTimeStamp = 0.00f;
						m_iBlinkPlay_CurrentIteration = 0;
					}
				}
				else
				{
					// Leaving the mouse cell resets the blink, so it starts from its first cycle
					// the next time it is shown.
					m_fBlinkPlay_StartAnimationTimeStamp = 0.00f;
					m_iBlinkPlay_CurrentIteration = 0;					
				}
			}
			
			#region Point Up
			// Shown only on touch platforms, and only until a screenshot has been used.
			if((CM_GameConfig.Instance().PlatformFamily == CM_Utils.PlatformFamily.FAMILY_TOUCH) && !ScreeenshotUsed)
			{		
				if((m_rGameLevel.CurrentState == CM_Level.State.STATE_RUN) && !m_rPointUpTexture.IsPlaying)
				{
					m_rPointUpTexture.Play();
					
					
					// One pass plays the strip three times: 3 * 16 / 30 = 1.6 s.
					float fAnimationDuration = m_iPointUpSingleLoopIterations * m_iPointUp_TotalFrames / (float)m_iPointUp_FrameRate;
					
					m_fPointUp_EndSingleLoopTimeStamp = Time.time + fAnimationDuration;
					// Total hint time: 2 * (1.6 + 1.0) = 5.2 s after run starts, after which nothing
					// is drawn.
					m_fPointUp_ShutdownTimeStamp = Time.time + m_iPointUpIterations * (fAnimationDuration + m_fPointUp_TimeBeforeReplay);
					m_fPointUp_RestartAnimTimeStamp = 0.00f;
				}
			
				
				// Nothing is drawn before the first start or after the shutdown time.
				if((m_fPointUp_EndSingleLoopTimeStamp != 0.00f) && (Time.time < m_fPointUp_ShutdownTimeStamp))
				{
					if(m_fPointUp_RestartAnimTimeStamp == 0.00f)
					{
						if(m_rPointUpTexture.IsPlaying && (Time.time < m_fPointUp_EndSingleLoopTimeStamp))
						{
							m_rPointUpTexture.UpdateAndDraw(m_v2PointUpTexturePos);
						}
						else
						{
							// When the pass time runs out or the texture stops playing, a 1 s
							// pause begins.
							m_fPointUp_RestartAnimTimeStamp = Time.time + m_fPointUp_TimeBeforeReplay;
						}
					}
					else if(Time.time < m_fPointUp_RestartAnimTimeStamp)
					{
						m_rPointUpTexture.UpdateAndDraw(m_v2PointUpTexturePos, true);
					}
					else
					{
						// When the pause ends, a new pass starts.
						m_fPointUp_RestartAnimTimeStamp = 0.00f;
						// Same 1.6 s pass length as on start.
						m_fPointUp_EndSingleLoopTimeStamp = Time.time + (m_iPointUpSingleLoopIterations * m_iPointUp_TotalFrames / (float)m_iPointUp_FrameRate);
					}
				}
			}
			#endregion		
		
			#region Zoom in
			if((m_eTutorialName == TutorialName.TUTORIAL_BASE)
			&&	(Time.time >= m_fStartTime)
			&& (CM_GameConfig.Instance().PlatformFamily == CM_Utils.PlatformFamily.FAMILY_TOUCH)
			&& (m_rGameLevel.CurrentState == CM_Level.State.STATE_EDIT)	
			&& !ZoomUsed
			&& (m_rBlinkInterpolator != null))
			{
				if(!m_bZoomInHintStarted)
				{
					// Runs only once per hint: the value goes from 0 to 1 over 7.5 s.
					m_rBlinkInterpolator.SetInterpolationValues(0.00f, 1.00f, Time.time, Time.time + 7.50f, CM_IntMethod.Options.OPT_NONE);
					m_bZoomInHintStarted = true;
				}
				
				if(!m_rBlinkInterpolator.Finished)
				{
					m_rBlinkInterpolator.Update(Time.time);
				}

				// Values strictly between 0 and 1 neither draw the animation nor stop it.
				if(m_rBlinkInterpolator.CurrentValue >= 1.00f)
				{
					if(!m_rZoomInTexture.IsPlaying)
					{
						m_rZoomInTexture.Play();
					}
					
					m_rZoomInTexture.UpdateAndDraw(m_vZoomInTexturePos);
				}
				else if(m_rBlinkInterpolator.CurrentValue <= 0.00f)
				{
					if(m_rZoomInTexture.IsPlaying)
					{
						m_rZoomInTexture.Stop();
					}
				}
			}
			#endregion
		}
	}

	public
	CM_GUIComponent.States		GetGUIComponentState(CM_LevelHUD.NameComponents eComponent)
	{
		CM_GUIComponent.States		result = CM_GUIComponent.States.STATE_ON;
		
		// States or components outside the matrix bounds fall back to STATE_ON.
		if((m_iCurrentState >= 0) && (m_iCurrentState < m_mHUDComponentsStatus.GetLength(0)) 
			&& ((int)eComponent >= 0) && ((int)eComponent < m_mHUDComponentsStatus.GetLength(1))) 
		{
			result = m_mHUDComponentsStatus[m_iCurrentState, (int)eComponent];	
		}

		return result;
	}
	
	/// <summary>
	/// Does nothing in this class; it can be overridden.
	/// </summary>
	public
	virtual
	void	ForceSaveTrail()
	{
	}

}
