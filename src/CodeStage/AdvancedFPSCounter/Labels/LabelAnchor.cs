/*
 * Corner and edge-center positions where a counter label can be anchored.
 */
namespace CodeStage.AdvancedFPSCounter.Labels
{
    public enum LabelAnchor : byte
    {
        UpperLeft,
        UpperRight,
        LowerLeft,
        LowerRight,
        UpperCenter,
        LowerCenter
    }
}
