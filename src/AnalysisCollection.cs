/*
 * Collects gameplay analytics counters and sends them out in one batch. Callers use the static
 * extension methods, which forward to the single AnalysisCollection instance. RegistData sums
 * values per action string in a dictionary. PostAnalysis turns each entry into a DataAnalysis
 * tagged with the selected character's name and hands it to ServiceManagerExtension.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AnalysisCollectionExtension
{
    /// <summary>
    /// The key is the value's ToString, so an enum member's name becomes the action.
    /// </summary>
    public static void RegistData<T>(T action, int value)
    {
        RegistData(action.ToString(), value);
    }

    public static void RegistData(string action, int value)
    {
        // Instance is set only in Awake, so an AnalysisCollection must already be in the scene
        // before this is called.
        AnalysisCollection.Instance.RegistData(action, value);
    }

    public static void PostAnalysis()
    {
        AnalysisCollection.Instance.PostAnalysis();
    }
}

public class AnalysisCollection : MonoBehaviour
{
    private static AnalysisCollection s_instance;
    public static AnalysisCollection Instance
    {
        get
        {
            return s_instance;
        }
    }

    private Dictionary<string, int> dataAnalysis;

    private void Awake()
    {
        // A second copy destroys its own GameObject and never gets a dictionary; only the kept
        // instance collects data.
        if(s_instance != null && s_instance.GetInstanceID() != GetInstanceID())
        {
            Destroy(gameObject);
        }
        else
        {
            s_instance = this;
            this.dataAnalysis = new Dictionary<string, int>();
        }
    }

    private void OnDestroy()
    {
        // This check stops a destroyed duplicate from clearing the live instance.
        if (s_instance == this)
        {
            s_instance = null;
        }
    }

    public void RegistData(string action, int value)
    {
        // Repeated actions add up: ("Kill", 2) then ("Kill", 3) store 5.
        if (!dataAnalysis.ContainsKey(action))
        {
            dataAnalysis.Add(action, value);
        }
        else
        {
            dataAnalysis[action] += value;
        }
    }

    public void PostAnalysis()
    {
        string categoryName = CharacterManagers.Instance.CharacterSelected.config.nameCharacter.ToString();

        // The dictionary is not cleared here, so a second call posts the running totals again.
        foreach(KeyValuePair<string, int> data in dataAnalysis)
        {
            DataAnalysis dataAnalysisPost = new DataAnalysis();

            dataAnalysisPost.catetory = categoryName;
            dataAnalysisPost.action = data.Key;
            dataAnalysisPost.value = data.Value;
            ServiceManagerExtension.PostAnalysis(dataAnalysisPost);
        }
    }
}
