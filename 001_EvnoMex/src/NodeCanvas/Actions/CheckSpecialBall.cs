/*
 * Condition task that is true when the blackboard "ball" object's BallLogic reports IsSpecialBall;
 * the object must carry a BallLogic component.
 */
using UnityEngine;
namespace NodeCanvas.Actions
{
    [Category("EvnoMex/Ball")]
    public class CheckSpecialBall : ConditionTask
    {
        public NodeCanvas.Variables.BBGameObject ball = new NodeCanvas.Variables.BBGameObject { blackboardOnly = true };

        protected override string info
        {
            get
            {
                return "Check if Ball is Friendship Ball";
            }
        }

        protected override bool OnCheck()
        {
            var _ballLogic = ball.value.GetComponent<BallLogic>();
            return _ballLogic.IsSpecialBall;
        }
    }
}
