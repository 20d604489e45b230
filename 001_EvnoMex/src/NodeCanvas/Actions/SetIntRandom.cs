/*
 * Writes a random number between two blackboard ints into a blackboard int or, when convertToFloat
 * is set, into a blackboard float. The info text names whichever target the flag selects.
 */
using NodeCanvas;
using NodeCanvas.Variables;
using UnityEngine;

namespace NodeCanvas.Actions {
    [Category("✫ Blackboard"), Description("Set a blackboard int variable at random between min and max value")]
    public class SetIntRandom : ActionTask {
        public BBInt setValue = new BBInt() { blackboardOnly = true };
        public BBFloat setFloatValue = new BBFloat() { blackboardOnly = true };

        public BBInt minValue;
        public BBInt maxValue;
        public bool convertToFloat;
        
        protected override string info {
            get {
                if (convertToFloat) {

                    return "Set " + setFloatValue + " Random(" + minValue + ", " + maxValue + ")";
                } else {
                    return "Set " + setValue + " Random(" + minValue + ", " + maxValue + ")";
                }
            }
        }

        //Executed on action start
        protected override void OnExecute() {
            if (!convertToFloat) {
                setValue.value = UnityEngine.Random.Range(minValue.value, maxValue.value);
            } else {
                // Both bounds are ints, so the integer overload of Random.Range is used here as
                // well. The float receives a whole number from min up to but not including max;
                // for example, min 1 and max 4 give 1, 2 or 3.
                setFloatValue.value = UnityEngine.Random.Range(minValue.value, maxValue.value);
            }

            EndAction();
        }
    }
}
