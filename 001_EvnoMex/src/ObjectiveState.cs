/// <summary>
/// The numbers are explicit because IObjectivesProgress also passes state as a plain int.
/// </summary>
public enum ObjectiveState
{
    INACTIVE = 0,       //Objective is not created at all
    IN_PROGRESS = 1,    //Objective in progress
    DONE = 2,           //Objective finished, inactive but still necessary as prereq for others
    COMPLETED = 3,      //Objective is finished, the player collected the reward
    EXPIRED = 4,        //For quests: objectives that expire if the player has been away from the game for a long time
    LOCKED = INACTIVE,  //Not started yet
    COMPLETE = DONE     //Condition met, reward not collected yet
}
