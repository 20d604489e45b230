/*
 * Condition task that watches the trigger on a chosen GameObject and matches entering or leaving
 * colliders by the tag or name of the RootGO held on their GetRootGameObject component. OnInit
 * splits the comma lists and registers this task with an AgentUtilities component on the collider,
 * adding one if needed. Enter and Exit matches are reported through YieldReturn(true). For
 * TriggerStay, OnCheck returns the stay flag the callbacks keep.
 */
using UnityEngine;

using NodeCanvas;
using NodeCanvas.Variables;

namespace EvnoMex.NodeCanvas.Conditions
{
    [Category("EvnoMex/GameObject")]
    public class CheckTriggerByRootGOTagsOrNames : ConditionTask
    {
        public enum CheckTypes
        {
            TriggerEnter,
            TriggerExit,
            TriggerStay    
        }

        [RequiredField]
        public BBGameObject collider;

        public string tags;
        public string names;

        public CheckTypes checkType;

        private string[] tagsArray;
        private string[] namesArray;

        /// <summary>
        /// One flag set by the latest matching enter or exit; it is not a count of objects inside.
        /// </summary>
        private bool stay = false;

        public bool checkTags = true;
        public bool checkNames = true;

        private string[] messages = new string[]
        {
             "OnTriggerEnter", "OnTriggerExit"
        };
        protected override string info
        {
            get {return "Check " + (collider.value != null? collider.value.name : "(none)") + " trigger by RootGO tags or names ";}
        }

        protected override string OnInit()
        {
            // Exact, space-sensitive matching: "A, B" gives "A" and " B".
            tagsArray = tags.Split(',');
            namesArray = names.Split(',');

            //Find or Add AgentUtilities component to the Object so the OnTriggerEnter call get through
            AgentUtilities  agentUtilities = collider.value.GetComponent<AgentUtilities>();
            if (agentUtilities == null)
            {
                agentUtilities = collider.value.gameObject.AddComponent<AgentUtilities>();
            }

            // Tell the AgentUtilities whose callback is called
            foreach (string message in messages)
            {
                agentUtilities.Listen(this, message);
            }

            return null;
        }

        /// <summary>
        /// Enter and Exit never pass here; they succeed only through YieldReturn.
        /// </summary>
        protected override bool OnCheck()
        {
            if (checkType == CheckTypes.TriggerStay)
                return stay;

            return false;
        }
        
        //the names are up to date
        public void OnTriggerEnter(Collider other)
        {
            // Colliders without a GetRootGameObject component are ignored, whatever their own tag.
            GetRootGameObject _g_r_g = other.GetComponent<GetRootGameObject>();
            if(_g_r_g == null)
                return;

            GameObject go = _g_r_g.RootGO;

            // The RootGO is matched, not the collider's own object. && binds before ||.
            bool check = checkTags && System.Array.IndexOf(tagsArray, go.tag) >= 0 || 
               checkNames && System.Array.IndexOf(namesArray, go.name) >= 0;  
               
               if (check)
               {
                    stay = true;

                    // TriggerStay also yields on entry, then keeps returning true from OnCheck
                    // until a matching exit.
                    if (checkType == CheckTypes.TriggerEnter || checkType == CheckTypes.TriggerStay)
                       YieldReturn(true);
               }
        }

        //the names are up to date
        public void OnTriggerExit(Collider other)
        {
            // Same filter as entry, so an exit clears stay only for a collider that could have set
            // it.
            GetRootGameObject _g_r_g = other.GetComponent<GetRootGameObject>();
            if(_g_r_g == null)
                return;

            GameObject go = _g_r_g.RootGO;

            bool check = checkTags && System.Array.IndexOf(tagsArray, go.tag) >= 0 || 
               checkNames && System.Array.IndexOf(namesArray, go.name) >= 0;  
               
            if (check)
            {
               stay = false;

               if (checkType == CheckTypes.TriggerExit)
                 YieldReturn(true);
            }
        }
    }
}
