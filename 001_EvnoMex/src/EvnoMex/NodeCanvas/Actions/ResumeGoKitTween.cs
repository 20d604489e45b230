/*
 * Resumes the agent's GoKitTween. It succeeds at once unless waitUntilFinish is set and the tween
 * is not looping. In that case, a coroutine waits for the tween's completion and sets hasFinished,
 * which OnUpdate polls to end the action. OnStop clears the flag, so the next execution waits
 * again.
 */
using System.Collections;
using NodeCanvas;
using NodeCanvas.Task;
using NodeCanvas.Variables;
using UnityEngine;

namespace EvnoMex.NodeCanvas.Actions
{
    [AgentType(typeof(GoKitTween))]
    [Category("EvnoMex/GoKit")]
    public class ResumeGoKitTween : ActionTask
    {

        public bool waitUntilFinish;

        [GetFromAgent]
        private GoKitTween tween;

        private bool loop = false;
        private bool hasFinished = false;

        protected override string info
        {
            get { return "Resume GoKit Tween " + (waitUntilFinish ? "and waitUntilFinish" : string.Empty); }
        }

        //Called once per Task when executed
        protected override void OnExecute()
        {
            if (blackboard == null)
            {
                Debug.LogError("No Blackboard Passed to SetGameObject Action", gameObject);
                EndAction(false);
                return;
            }

            // The looping state is read before resuming, and looping tweens are never waited on.
            loop = tween.isLooping;

            tween.ResumeMovement();

            if (!loop && waitUntilFinish)
            {
                StartCoroutine(WaitUntilFinish());
            }
            else
            {
                EndAction(true);
            }
        }

        protected override void OnUpdate()
        {
            // hasFinished is only ever set by the WaitUntilFinish coroutine, so with no coroutine
            // running this never succeeds from here.
            if (!loop && waitUntilFinish && hasFinished)
            {
                EndAction(true);
            }
        }

        protected override void OnStop()
        {
            hasFinished = false;
        }

        IEnumerator WaitUntilFinish()
        {
            // This nests the tween's own wait routine and resumes only after it finishes.
            yield return StartCoroutine(tween.WaitForCompletion());

            hasFinished = true;
        }

    }
}
