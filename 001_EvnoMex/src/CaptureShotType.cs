/**
 * \brief Enum containing the types of shots we can take with the camera.
 */ 
public enum CaptureShotType
{	
	/// <summary>
	/// Implicit values 0, 1 and 2 follow the order REGULAR, PRO, EXPERT.
	/// </summary>
	REGULAR,
	PRO,
	EXPERT
}
