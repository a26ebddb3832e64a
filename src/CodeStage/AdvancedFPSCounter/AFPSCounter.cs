/*
 * Defines the counter's operation modes and three frame-rate severity levels, from normal to
 * critical.
 */
namespace CodeStage.AdvancedFPSCounter
{
    public enum OperationMode : byte
    {
        Disabled = 0,
        Background = 1, 
        Normal = 2
    }

    public enum FPSLevel : byte
    {
        Normal = 0,
        Warning = 1, 
        Critical = 2
    }
}
