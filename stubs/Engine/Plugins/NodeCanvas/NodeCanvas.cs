// Stand-in for NodeCanvas (ParadoxNotion, v1.x API): the task base classes, blackboard, attributes and
// behaviour-tree components the game's tasks and NPC code use. The trees themselves are graph assets
// built in the editor, which are not rebuilt here, so StartBehaviour only records the tree.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AgentTypeAttribute : Attribute
{
	public AgentTypeAttribute(Type type) { this.type = type; }
	public readonly Type type;
}

namespace NodeCanvas.Task
{
	public class AgentTypeAttribute : global::AgentTypeAttribute
	{
		public AgentTypeAttribute(Type type) : base(type) { }
	}
}

namespace NodeCanvas.Variables
{
	public static class Task
	{
			public class AgentTypeAttribute : global::AgentTypeAttribute
		{
			public AgentTypeAttribute(Type type) : base(type) { }
		}
	}
}

namespace NodeCanvas
{
	public class CategoryAttribute : Attribute { public CategoryAttribute(string category) { } }
	public class DescriptionAttribute : Attribute { public DescriptionAttribute(string description) { } }
	public class NameAttribute : Attribute { public NameAttribute(string name) { } }
	public class EventListenerAttribute : Attribute { public EventListenerAttribute(params string[] messages) { } }
	public class RequiredFieldAttribute : Attribute { }
	public class GetFromAgentAttribute : Attribute { }
	public class BlackboardOnlyAttribute : Attribute { }
	public class TagFieldAttribute : Attribute { }

	public class Blackboard : MonoBehaviour
	{
		readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public void SetDataValue(string name, object value) { data[name] = value; }

		public T GetDataValue<T>(string name)
		{
			object value;
			return data.TryGetValue(name, out value) && value is T ? (T)value : default(T);
		}
	}

	// Shared base of ActionTask and ConditionTask (not a NodeCanvas name: `NodeCanvas.Task` is a namespace here).
	public abstract class TaskBase : MonoBehaviour
	{
		public Component agent { get; set; }
		public Blackboard blackboard { get; set; }
		public new GameObject gameObject { get { return agent != null ? agent.gameObject : base.gameObject; } }
		public new Transform transform { get { return agent != null ? agent.transform : base.transform; } }

		protected virtual string info { get { return GetType().Name; } }
		protected virtual void OnAwake() { }
	}

	public abstract class ActionTask : TaskBase
	{
		protected virtual void OnExecute() { }
		protected virtual void OnUpdate() { }
		protected virtual void OnStop() { }
		protected virtual void OnPause() { }

		protected void EndAction(bool success = true) { OnStop(); }
	}

	public abstract class ConditionTask : TaskBase
	{
		bool yielded;

		protected virtual string OnInit() { return null; }
		protected virtual bool OnCheck() { return true; }

		protected void YieldReturn(bool value) { yielded = value; }
	}
}

namespace NodeCanvas.BehaviourTrees
{
	public class BehaviourTree : MonoBehaviour { }

	public class BehaviourTreeOwner : MonoBehaviour
	{
		public NodeCanvas.Blackboard blackboard;
		BehaviourTree behaviour;

		public void StartBehaviour(BehaviourTree tree) { behaviour = tree; }
	}
}

// Relays the engine's collision and trigger messages on its object to the tasks that listen to them.
public class AgentUtilities : MonoBehaviour
{
	readonly List<KeyValuePair<object, string>> listeners = new List<KeyValuePair<object, string>>();

	public void Listen(object target, string message) { listeners.Add(new KeyValuePair<object, string>(target, message)); }

	void Relay(string message, object arg)
	{
		foreach (var l in listeners.ToArray())
		{
			if (l.Value != message) continue;
			var method = l.Key.GetType().GetMethod(message, new[] { arg.GetType() });
			if (method != null) method.Invoke(l.Key, new[] { arg });
		}
	}

	void OnCollisionEnter(Collision c) { Relay("OnCollisionEnter", c); }
	void OnCollisionExit(Collision c) { Relay("OnCollisionExit", c); }
	void OnTriggerEnter(Collider c) { Relay("OnTriggerEnter", c); }
	void OnTriggerExit(Collider c) { Relay("OnTriggerExit", c); }
}
