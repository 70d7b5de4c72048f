/*
 * Loads a resource after its dependencies, using a table read from a text file where entries are
 * split by '$', a name is split from its dependencies by ':', and dependencies are split by '#'.
 * Each DependResource asks ResourceManager for every dependency, counts the callbacks, and
 * requests the main resource when the count reaches the number of dependencies, then calls the
 * caller's Action. Release frees the dependencies first, then the main resource.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DependResource
{
    public string resourceName;
    public List<string> dependList;

    public Action resourceBack;
    /// <summary>
    /// Compared with dependList.Count, so each dependency is expected to call back exactly once
    /// before the main resource loads.
    /// </summary>
    private int dependBackIndex;
    public DependResource(string name, List<string> dependl, Action Back)
    {
        resourceName = name;
        dependList = dependl;
        resourceBack = Back;
        dependBackIndex = 0;
        // With no dependencies the main resource is requested straight from the constructor.
        if (dependList.Count > 0)
        {
            for (int i = 0; i < dependList.Count; i++)
            {
                Singleton<ResourceManager>.Instance.CreateResource(dependList[i], this.dependBack, dependList[i], null);
            }
        }
        else
        {
            CreateResource();
        }
    }


    private void dependBack(int resid, object param)
    {
        dependBackIndex++;
        if (dependBackIndex >= dependList.Count)
        {
            CreateResource();
        }
    }

    private void CreateResource()
    {
        Singleton<ResourceManager>.Instance.CreateResource(resourceName, (int resId, object obj) =>
            {
                if (resourceBack != null)
                    resourceBack();
            }, null, null);
    }
    public void ReleaseResource()
    {
        for (int i = 0; i < dependList.Count; i++)
        {
            Singleton<ResourceManager>.Instance.ReleaseResource(dependList[i]);
        }
        Singleton<ResourceManager>.Instance.ReleaseResource(resourceName);
    }

}



public class DependResourceManager : Singleton<DependResourceManager>
{
    Dictionary<string, List<string>> m_dependsData = new Dictionary<string, List<string>>();
    public void InitDependInfo()
    {
        string txt = FileUtils.LoadStringFile(FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Depends_Name, false));
        if (!string.IsNullOrEmpty(txt))
        {
            // Example: "a:b#c$d" gives a with [b, c] and d with an empty list; a repeated name
            // makes Dictionary.Add throw.
            string[] allAllDepends = txt.Split('$');
            for (int i = 0; i < allAllDepends.Length; i++)
            {
                string[] arr = allAllDepends[i].Split(':');
                string[] dependsList = null;
                if (arr.Length > 1)
                {
                    dependsList = arr[1].Split('#');
                }

                List<string> list = new List<string>();
                if (dependsList != null)
                {
                    for (int j = 0; j < dependsList.Length; j++)
                    {
                        list.Add(dependsList[j]);
                    }
                }

                m_dependsData.Add(arr[0], list);
            }
        }
        else
        {
            Debug.LogWarning("DependResourceManager   data==null");
        }
    }

    List<DependResource> dependList = new List<DependResource>();
    public void CreateResource(string name, Action loadback)
    {
        DependResource info;
        // The dependency table is used only when ResourceManager.isUseBundle is set; otherwise the
        // resource loads with no dependencies.
        if (ResourceManager.isUseBundle && m_dependsData.ContainsKey(name))
        {
            info = new DependResource(name, m_dependsData[name], loadback);
        }
        else
        {
            info = new DependResource(name, new List<string>(), loadback);
        }
        dependList.Add(info);
    }

    public void ReleaseResource(string name)
    {
        // Only the first tracked request with this name is released and removed.
        for (int i = 0; i < dependList.Count; i++)
        {
            if (dependList[i].resourceName.Equals(name))
            {
                dependList[i].ReleaseResource();
                dependList.RemoveAt(i);
                break;
            }
        }
    }
}
