/// <summary>
/// Three outcome codes numbered 0 to 2: success, failure and error.
/// </summary>
public enum AppMessageType
{
    Success = 0,
    Failure = 1,
    Error = 2
}
