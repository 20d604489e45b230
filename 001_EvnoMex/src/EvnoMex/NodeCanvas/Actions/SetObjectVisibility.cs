using UnityEngine;
using NodeCanvas;
using NodeCanvas.Variables;
using NodeCanvas.Task;

namespace EvnoMex.NodeCanvas.Actions
{
    [AgentType(typeof(Transform))]
    [Name("Set Visibility")]
    [Category("EvnoMex/GameObject")]
    public class SetObjectVisibility : ActionTask
    {
        public enum SetMode
        {
            Invisible,
            Visible,
            Toggle
        }

        public SetMode SetTo = SetMode.Toggle;

        //Use this instead of 'task description' for dynamic info!
        protected override string info
        {
            get { return "[Studio hack, do not use] Set Visibility To '" + SetTo + "'"; }
        }

        //Called once per Task when executed
        protected override void OnExecute()
        {
            bool visibility;

            // Toggle inverts each renderer's current enabled state; this value is only used by
            // the other modes.
            if (SetTo == SetMode.Toggle)
                visibility = !agent.gameObject.activeSelf;
            else
                visibility = SetTo == SetMode.Visible;

            // Passing true also collects renderers on inactive children.
            Renderer[] renderers = agent.gameObject.GetComponentsInChildren<Renderer>(true);

            foreach (Renderer renderer in renderers)
            {
                renderer.enabled = SetTo == SetMode.Toggle ? !renderer.enabled : visibility;
            }
            EndAction();
        }
    }
}
