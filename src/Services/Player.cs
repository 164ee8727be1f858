/*
 * Declares delegate types for playback and cover events; the four sender-plus-EventArgs delegates
 * share one signature but remain distinct, non-interchangeable types.
 */
namespace com.mibevo.skbh.Services
{
    using System;

    public delegate void StoryCompleted();
    public delegate void StatusChangedEventHandler(object sender, EventArgs e);
    public delegate void BufferingEventHandler(object sender, EventArgs e);
    public delegate void PlayingEventHandler(object sender, EventArgs e);
    public delegate void CoverReloadedEventHandler(object sender, EventArgs e);
}
