using System.Collections.Generic;
using UnityEngine;

public class QuestManager : MonoBehaviour
{
    public static QuestManager instance;
    [Header("Definations")]
    public List<int> QuestGoals = new List<int>();
    public int XPReward;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    public void AddQuestCounter(int quest)
    {
        int counter = PlayerPrefs.GetInt("QUEST" + quest) + 1;
        PlayerPrefs.SetInt("QUEST" + quest, counter);
        if (counter == QuestGoals[quest])
        {
            PlayerPrefs.SetInt("QUESTSCOMPLETED", PlayerPrefs.GetInt("QUESTSCOMPLETED") + 1);
            LevelManager.instance.AddXP(XPReward);
        }
    }
    public void ResetData()
    {
        for (int i = 0; i < QuestGoals.Count; i++)
        {
            PlayerPrefs.SetInt("QUEST" + i, 0);
        }
    }
}
