/*
 * Delegate that reports a progress value for an id and returns a bool outcome through a callback.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
