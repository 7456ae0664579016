namespace TelriVex.Cloud
{
    /// <summary>
    /// Whether a feature point calculation charges for an added component or refunds a deleted one.
    /// </summary>
    public enum PointDirection
    {
        AddComponent = 1,
        DeleteComponent = 2
    }
}
