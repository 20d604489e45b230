/*
 * Turns the agent about its vertical axis toward a target GameObject a step each frame. It
 * succeeds once the yaw gap is under angleError degrees, or when the agent stands exactly on the
 * target. If no target is set, OnAwake falls back to the main camera. OnExecute caches the
 * transform and takes the first step, and OnUpdate repeats it. A missing target fails the action,
 * and a target variable named wanderTarget succeeds at once.
 */
using UnityEngine;
using NodeCanvas;
using NodeCanvas.Variables;


namespace EvnoMex.NodeCanvas.Actions{
	[Category("EvnoMex/Transform")]
	[AgentType(typeof(Transform))]
	public class LookAtLerp : ActionTask {

		private Transform agentTransform;
		[RequiredField]
		public BBGameObject lookTarget = new BBGameObject();
		public BBFloat speed = new BBFloat() {value = 3};
		public BBFloat angleError = new BBFloat() { value = 7.5f};
		
		protected override string info{
            get { 
                if (lookTarget.value == null){
                    return "Look At (Lerp) " + lookTarget.dataName;
                }
                return "Look At (Lerp) " + lookTarget;

            }
		}


        protected override void OnAwake() {
            if (lookTarget.value == null) {
                lookTarget.value = Camera.main.gameObject;
            }   
        }

        protected override void OnExecute () {
			agentTransform = agent.transform;

            if (!lookTarget.dataName.Equals("wanderTarget")) 
            {

			    if (lookTarget.value != null) {DoLook();}
			    else {EndAction(false);}
            }else
            {
                EndAction(true);
            }
		}
		
		protected override void OnUpdate (){
			if (lookTarget.value != null) {DoLook();}
			else {EndAction(false);}
		}


		void DoLook(){

			var dir = lookTarget.value.transform.position - agentTransform.position;

            if (dir != Vector3.zero)
            {


			    var targetRotation = Quaternion.LookRotation(dir).eulerAngles;
			    // Zeroing pitch and roll keeps the agent upright, so only yaw changes when the
			    // target sits higher or lower.
			    targetRotation.x = 0;
			    targetRotation.z = 0;
			    // With speed 3 at 60 fps, each frame covers 5% of the remaining angle, so the turn
			    // slows as it closes in.
			    agentTransform.rotation = Quaternion.Slerp(agentTransform.rotation, Quaternion.Euler(targetRotation), Time.deltaTime * speed.value);

			    // Compares the shortest yaw difference, so angles on either side of 0/360 count as
			    // close.
			    if (Mathf.Abs(Mathf.DeltaAngle(agentTransform.rotation.eulerAngles.y, targetRotation.y)) < angleError.value){
				    EndAction(true);
			    }

            }
            else
            {
                EndAction(true);
            }

            
		}
	}
}
