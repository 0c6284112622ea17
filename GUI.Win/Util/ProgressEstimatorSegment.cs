namespace GUI.Win.Util
{
    /// <summary>
    /// One step of a task whose progress SSProgressEstimator estimates, with how long the step is
    /// expected to take.
    /// </summary>
    public class ProgressEstimatorSegment
    {
        public long EstimatedMilliseconds { get; }

        public ProgressEstimatorSegment(long estimatedMilliseconds)
        {
            EstimatedMilliseconds = estimatedMilliseconds;
        }
    }
}
