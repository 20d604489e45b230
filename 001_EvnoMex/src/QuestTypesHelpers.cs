/*
 * Orders quest configs by descending Priority with nulls placed first, and orders quest objectives
 * by the priority of the quests they belong to, looked up through QuestManager by QuestId.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;

internal class QuestPriorityComparer : IComparer<QuestConfig>
{
    public QuestPriorityComparer()
    {

    }

    public int Compare(QuestConfig quest1, QuestConfig quest2)
    {
        if (quest1 == null && quest2 == null)
            return 0;
        else if (quest1 == null && quest2 != null)
            return -1;
        else if (quest1 != null && quest2 == null)
            return 1;

        // The arguments are swapped so that higher Priority sorts first: priorities 5 and 1 put 5
        // before 1.
        return quest2.Priority.CompareTo(quest1.Priority);
    }
}


internal class QuestObjectivePriorityComparer : IComparer<QuestObjectiveConfig>
{
    private QuestManager questManager;
    private QuestPriorityComparer questComparer;

    public QuestObjectivePriorityComparer(QuestManager questManager, QuestPriorityComparer questComparer)
    {
        this.questComparer = questComparer;
        this.questManager = questManager;
    }

    /// <summary>
    /// An objective whose quest lookup returns null sorts before one that has a quest.
    /// </summary>
    public int Compare(QuestObjectiveConfig obj1, QuestObjectiveConfig obj2 )
    {
        QuestConfig quest1 =  questManager.GetQuestConfig(obj1.QuestId );
        QuestConfig quest2 = questManager.GetQuestConfig(obj2.QuestId);

        return questComparer.Compare(quest1, quest2);
    }
}
