/// <summary>
/// Event type codes; THANKS is the only member, with the explicit value zero.
/// </summary>
public enum EventTypes {

	THANKS = 0
}
