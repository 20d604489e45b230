/// <summary>
/// Internal states of a look cycle: idle, look, track, wait and return.
/// </summary>
internal enum LookStates
{
    IDLE,
    LOOK,
    TRACK,
    WAIT,
    RETURN
}
