/*
 * Drives a CM_Level through Run for a number of simulated seconds, then reads back when GUI drew
 * each hint texture and turns those times into spans. CreateLevel places m_rMouse in the cell of
 * the path's last point. Between runs, the tests move the mouse, switch phase, set
 * CM_AppDataManager flags, change the touch mode or send messages, and so check the play blink and
 * the zoom-in, point-up and undo hints. Spans deletes the draws it reads, so each later call for a
 * texture sees only the frames drawn after it.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TutorialTests : TestHost
{
    private const string m_strPlay = "GUI/HUD/hud_play_highlighted";
    private const string m_strPointUp = "GUI/Hints/hint_pointup";
    private const string m_strZoomIn = "GUI/Hints/hint_zoomin";
    private const string m_strUndo = "GUI/Hints/hint_undo";

    /// <summary>
    /// xUnit creates a new test class instance for each test, so each test starts with its own
    /// mouse, which CreateLevel and the tests move.
    /// </summary>
    private CM_Rodent m_rMouse = new CM_Rodent();

    /// <summary>
    /// A level with the mouse at (2.5, 3.5), cell (2, 3), and a path whose last point is in that cell.
    /// </summary>
    private CM_Level CreateLevel()
    {
        CM_Level rLevel = new CM_Level();
        m_rMouse.transform.position = new Vector3(2.5f, 3.5f, 0.0f);
        rLevel.AddLevelObject(m_rMouse);
        rLevel.PathManager.AddPoint(new Vector3(0.5f, 0.5f, 0.0f));
        // Flooring (2.2, 3.9) gives cell (2, 3), the same cell as the mouse.
        rLevel.PathManager.AddPoint(new Vector3(2.2f, 3.9f, 0.0f));
        // Start is called only after the mouse and both path points are added.
        rLevel.Start();
        return (rLevel);
    }

    /// <summary>
    /// The spans of frames in a row in which the texture was drawn, as "from-to", then forgets the
    /// draws.
    /// </summary>
    private static string Spans(string strTexture)
    {
        // FindAll keeps the draws in recorded order, and the gap checks below depend on that
        // order.
        List<GUI.Draw> lDraws = GUI.m_slDraws.FindAll(rDraw => rDraw.m_strTexture == strTexture);
        List<string> lSpans = new List<string>();
        for (int i = 0; i < lDraws.Count; i++)
        {
            // A draw opens a span if it is the first one or comes more than 1.5 frame times after
            // the one before. With a frame time of 0.02, draws at 0.14, 0.16 and 0.36 open a new
            // span at 0.36.
            if (i == 0 || lDraws[i].m_fTime - lDraws[i - 1].m_fTime > m_fFrameTime * 1.5f)
                lSpans.Add(lDraws[i].m_fTime.ToString("0.00"));
            // The last draw, or a draw followed by such a gap, closes the open span with "-time",
            // so a single draw gives "t-t".
            if (i == lDraws.Count - 1 || lDraws[i + 1].m_fTime - lDraws[i].m_fTime > m_fFrameTime * 1.5f)
                lSpans[lSpans.Count - 1] += "-" + lDraws[i].m_fTime.ToString("0.00");
        }
        GUI.m_slDraws.RemoveAll(rDraw => rDraw.m_strTexture == strTexture);
        return (string.Join(", ", lSpans));
    }

    [Fact]
    public void PlayButtonBlinksThreeTimesWhileTheMouseCellIsOnThePath()
    {
        CM_Level rLevel = CreateLevel();
        Run(2.00f, rLevel);
        // Centred on the play button: (720, 1200) less half the 128x128 texture.
        Assert.Equal(new Rect(656.0f, 1136.0f, 128.0f, 128.0f), GUI.m_slDraws[0].m_rPosition);
        Assert.Equal("0.02-0.16, 0.36-0.46, 0.66-0.76", Spans(m_strPlay));

        // At x = 3.0 the mouse is in cell (3, 3), no longer on the path's end, so it draws no
        // blink for ten seconds.
        m_rMouse.transform.position = new Vector3(3.0f, 3.5f, 0.0f);
        Run(10.00f, rLevel);
        Assert.Equal("", Spans(m_strPlay));
    }

    [Fact]
    public void BlinkRestartsFromTheFirstWhenTheMouseCellLeavesThePath()
    {
        CM_Level rLevel = CreateLevel();
        Run(0.50f, rLevel);
        m_rMouse.transform.position = new Vector3(6.5f, 6.5f, 0.0f);
        Run(m_fFrameTime, rLevel);
        m_rMouse.transform.position = new Vector3(2.5f, 3.5f, 0.0f);
        Run(1.00f, rLevel);
        // The third blink never happens. Once the mouse is back, the sequence starts over with the
        // longer first blink at 0.54.
        Assert.Equal("0.02-0.16, 0.36-0.46, 0.54-0.68, 0.88-0.98, 1.18-1.28", Spans(m_strPlay));
    }

    [Fact]
    public void ZoomInHintShowsFromThreeSecondsForHalfItsSpanInEditPhase()
    {
        CM_Level rLevel = CreateLevel();
        Run(10.00f, rLevel);
        Assert.Equal("3.00-6.74", Spans(m_strZoomIn));

        // The flag stays set on the singleton, so the next level built shows no zoom-in hint at
        // all.
        CM_AppDataManager.Instance().ZoomUsed = true;
        rLevel = CreateLevel();
        Run(10.00f, rLevel);
        Assert.Equal("", Spans(m_strZoomIn));
    }

    [Fact]
    public void PointUpHintPlaysTwoPassesOfOnePointSixSecondsInRunPhase()
    {
        CM_Level rLevel = CreateLevel();
        // The phase is set before the first Run, so the level never spends a frame in edit phase.
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Run(8.00f, rLevel);
        // Each pass plays, then stands still for 1 s; the hint is gone 5.2 s after it began.
        Assert.Equal("0.02-1.60, 1.64-2.60, 2.64-4.20, 4.24-5.20", Spans(m_strPointUp));
    }

    [Fact]
    public void PointUpHintIsGoneOnceTheSnapshotIsUsed()
    {
        CM_Level rLevel = CreateLevel();
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Run(1.00f, rLevel);
        // Once the flag is set, the hint stops after the last frame drawn in the first second.
        CM_AppDataManager.Instance().ScreeenshotUsed = true;
        Run(5.00f, rLevel);
        Assert.Equal("0.02-1.00", Spans(m_strPointUp));
    }

    [Fact]
    public void AfterAFailureTheUndoHintBlinksOnceAndThePlayBlinkWaitsForTheNextDrawing()
    {
        CM_Level rLevel = CreateLevel();
        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Run(6.00f, rLevel);
        Send(MessageID.MSGID_MOUSE_AGAINST_OBSTACLE);
        rLevel.CurrentState = CM_Level.State.STATE_EDIT;
        Run(1.50f, rLevel);
        // A second return to edit without a new failure does not start the hint again.
        rLevel.CurrentState = CM_Level.State.STATE_EDIT;
        Run(1.50f, rLevel);
        Assert.Equal(new Rect(16.0f, 1136.0f, 128.0f, 128.0f), GUI.m_slDraws.Find(rDraw => rDraw.m_strTexture == m_strUndo).m_rPosition);
        // These spans cover both edit runs and are checked together, and the play blink draws
        // nothing while the undo hint is shown.
        Assert.Equal("6.02-6.50, 7.04-7.52, 8.06-8.54", Spans(m_strUndo));
        Assert.Equal("", Spans(m_strPlay));

        // Entering drawing mode lets the play blink run again, starting with the next frame.
        rLevel.PathManager.TouchState = CM_PathManager.TouchMode.MODE_DRAWING_RIGHT;
        Run(1.00f, rLevel);
        Assert.Equal("9.02-9.16, 9.36-9.46, 9.66-9.76", Spans(m_strPlay));
        // Called only to discard the undo draws so far, so the run phase check counts later draws
        // only.
        Spans(m_strUndo);

        rLevel.CurrentState = CM_Level.State.STATE_RUN;
        Run(1.00f, rLevel);
        Assert.Equal("", Spans(m_strUndo));
    }

    [Fact]
    public void DestroyedLevelNoLongerCollectsMessages()
    {
        // Reflection reads the dispatcher singleton's private handler list, which shows that
        // creating the level registers it and OnDestroy removes it.
        IList<CM_MessageHandler> lHandlers = (IList<CM_MessageHandler>)typeof(CM_MessageDispatcher).GetField("m_lHandlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CM_MessageDispatcher.Instance());
        CM_Level rLevel = CreateLevel();
        Assert.Single(lHandlers);
        rLevel.OnDestroy();
        Assert.Empty(lHandlers);
    }

    [Fact]
    public void LevelRestartedAfterALossWithholdsThePlayBlinkUntilThePlayerTraces()
    {
        // The restart type is set before the level is created, so no play blink is drawn from the
        // first frame on.
        CM_AppDataManager.Instance().RestartLevel = CM_AppDataManager.RestartType.RESTART_FROM_LOSE;
        CM_Level rLevel = CreateLevel();
        Run(2.00f, rLevel);
        Assert.Equal("", Spans(m_strPlay));

        // Tracing lets the withheld blink start at the next frame, 2.02.
        rLevel.PathManager.TouchState = CM_PathManager.TouchMode.MODE_TRACING_RIGHT;
        Run(1.00f, rLevel);
        Assert.Equal("2.02-2.16, 2.36-2.46, 2.66-2.76", Spans(m_strPlay));
    }
}
