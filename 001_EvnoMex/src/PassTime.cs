/*
 * Holds an adjustable time step; a step above one counts as fast-forward.
 */
using UnityEngine;

public class PassTime
{
		private float deltaTime;

		public PassTime (float delta)
		{
				this.deltaTime = delta;
		}

		public bool IsFastForward ()
		{
				return deltaTime > 1f;
		}

		public float Time {
				get {
						return deltaTime;	
				}
				set {
						deltaTime = value;
				}
		}
}
