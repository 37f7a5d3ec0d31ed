using UnityEngine;
using System.Collections.Generic;

public class QuestManager : SingletonForScripts<QuestManager>
{
    public List<string> CompletedQuests = new List<string>();

    // The first report of a task completes its quest; repeats are ignored.
    public void TaskQuestCheck(string Task)
    {
        if (!CompletedQuests.Contains(Task))
        {
            CompletedQuests.Add(Task);
            Instantiate(Resources.Load(Constants.QuestComplete));
        }
    }
}
