/*
 * Asks the agent's IExpressions component to show either a dialog line from dialogCategory or the
 * icon named iconName, passing time through. The request is skipped when a bubble is already
 * showing and overrideCurrent is off. Once past the validation checks, the action always succeeds,
 * whether or not anything was shown.
 */
using NodeCanvas;
using NodeCanvas.Task;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions
{
    [Category("EvnoMex/NPC")]
    [AgentType(typeof(IExpressions))]
    public class ShowBubbleSpeech : ActionTask
    {
        public DialogCategory dialogCategory;
        public bool isText;
        public string iconName;
        public int time = 0;
        public bool overrideCurrent = false;

        //Called once per Task when executed
        protected override void OnExecute()
        {

            var actor = (agent.GetComponent(typeof(IExpressions)) as IExpressions);

            if (blackboard == null)
            {
                Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject);
                EndAction(false);
                return;
            }

            // Icon mode needs a name, while text mode ignores iconName.
            if (!isText && string.IsNullOrEmpty(iconName))
            {
                EndAction(false);
                return;
            }

            bool isShowing = actor.IsShowingBubbleSpeech();

            // This amounts to !isShowing || overrideCurrent. For example, when a bubble is showing
            // and overrideCurrent is false, nothing is shown but the action still ends with true.
            if ((!isShowing && !overrideCurrent) || overrideCurrent)
            {
                if (isText)
                {
                    actor.Speak(dialogCategory, time);
                }
                else
                {
                    actor.ShowIcon(iconName, time);
                }
            }

            EndAction(true);

        }
    }
}
