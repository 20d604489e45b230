	//state of animator
	internal enum EyeAnimState
	{
		/// <summary>
		/// Internal, so visible only within this assembly.
		/// </summary>
		JOINT,
		OVERRIDE
	}
