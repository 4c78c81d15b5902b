namespace Monetization.Model
{
    /// <summary>
    /// The licence server's answer to a reactivation request (read from JSON).
    /// </summary>
    public class ReactivateResponse
    {
        public bool IsSuccess { get; set; }
        public int DaysBeforeNextActivation { get; set; }
        public string Message { get; set; }
    }
}
