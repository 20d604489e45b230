/*
 * Serializable pairing of a NodeCanvas behaviour tree with its blackboard.
 */
using NodeCanvas;
using NodeCanvas.BehaviourTrees;

[System.Serializable]
public struct TreeAndBlackboard
{
    public BehaviourTree behaviourTree;
    public Blackboard blackboard;
}
