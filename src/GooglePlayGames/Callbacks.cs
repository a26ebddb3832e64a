using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Reports a progress value for an ID and takes a callback receiving a bool.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
