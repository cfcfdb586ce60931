namespace Lorvolin.Bus.AdminConsole.AcWpfControl.Enum
{
    /// <summary>
    /// State of a StartStopButtonProgressControl.
    /// </summary>
    public enum ActionStatusT
    {
        /// <summary>The action runs: the stop button and the progress are shown.</summary>
        Running,
        /// <summary>The action has ended (or not started): the start button is shown.</summary>
        Runed,
    }
}
