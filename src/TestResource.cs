/*
 * Debug component whose on-screen buttons load the model bundle and instantiate it, load all data
 * tables, release the model and check the bundle afterwards, and request a table print. The
 * resource names are fixed strings in fields.
 */
using UnityEngine;

using AnimationEditor;

public class TestResource : MonoBehaviour {

    private Hero m_HeroObj;
    private GameObject gameObj;
    /// <summary>
    /// Only LoadSceneCallBack reads this; it needs the bundle of that name to be loaded already.
    /// </summary>
    string SceneName = "digong_01_scenepkg";

    string txtName = string.Empty;
    string textureName = string.Empty;
    string modelName = "gongjianshou_modelpkg";
    string effectName = string.Empty;
    string unitName = string.Empty;
	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
	
	}

    void LoadSceneCallBack(int nResId, object param)
    {
        AssetBundle bundle = ResourceManager.Instance.GetResourceBundle(SceneName);
        if (bundle == null)
        {
            Debug.LogError(SceneName + ": Load scene resource failed!");
            return;
        }
        Debug.LogError(bundle.name + ": Load scene resource success ------");
        // The scene is loaded by the same name as its bundle.
        Application.LoadLevel(SceneName);
    }

    void LoadSceneProgressCallBack(int nResId, object param, float progress)
    {
    }

    void LoadGameObjectCallBack(int nResId, object param)
    {
        Object modelObj = ResourceManager.Instance.GetResourceFromBundle(modelName);

        Debug.Log(" ------ LoadGameObjectCallBack  -------- ");
        if(modelObj == null)
        {
            Debug.Log(" ------ -------- ");
        }
        
        // Named after the resource so the instance is easy to find in the hierarchy.
        gameObj = Instantiate(modelObj) as GameObject;
        gameObj.name = modelName;
    }

    void LoadTxtObjectCallBack(int nResId, object param)
    {
        // Follows the same steps as LoadGameObjectCallBack and also loads modelName.
        Object modelObj = ResourceManager.Instance.GetResourceFromBundle(modelName);

        Debug.Log(" ------ LoadTxtObjectCallBack  -------- ");

        if (modelObj == null)
        {
            Debug.Log(" ------ -------- ");
        }

        gameObj = Instantiate(modelObj) as GameObject;
        gameObj.name = modelName;
    }
    void OnGUI()
    {
        // A fixed 130x500 area at (150, 5); each button inside is 50 pixels tall.
        GUILayout.BeginArea(new Rect(150, 5, 130, 500));

        if (GUILayout.Button("加载资源", GUILayout.Height(50)))
        {

            // The callback runs once the bundle is loaded; gameObj keeps only the newest instance,
            // and release destroys only that one.
            ResourceManager.Instance.CreateResource(modelName, LoadGameObjectCallBack);
        }
        if (GUILayout.Button("加载精灵资源", GUILayout.Height(50)))
        {
            DataManager.Instance.LoadAllData(null);
        }

     

        GUILayout.EndArea();

        // Drawn outside the area above, in the default layout flow from the top-left corner.
        GUILayout.BeginVertical("box", GUILayout.MinHeight(260));
        if (GUILayout.Button("释放资源", GUILayout.Height(50)))
        {

            // The instance is destroyed before its bundle is released.
            Object.Destroy(gameObj);

            ResourceManager.Instance.ReleaseResource(modelName);

            // Looks the model up again after release; the two log lines distinguish a null result
            // from a non-null one.
            Object modelObj = ResourceManager.Instance.GetResourceFromBundle(modelName);
            if (modelObj == null)
            {
                Debug.Log(" ------ ziyuan wei kong   -------- ");
            }
            else
            {
                Debug.Log(" ------ cuowu wei shifang   -------- ");
            }
        }

        if (GUILayout.Button("输出表格工具", GUILayout.Height(50)))
        {
            PrintTextData();
        }
        GUILayout.EndVertical();
    }


    public void PrintTxtData()
    {
        // The as-cast yields null when the table is of another type, and then nothing is logged.
        SkillFileData dataFile = DataManager.Instance.GetAniEditorDataTab() as SkillFileData;
        if (dataFile != null)
        {
            foreach(int key in dataFile.MapFileData.Keys)
            {
                // Each line shows a table key followed by that entry's Skilltime.
                Debug.Log( key +"  ----- >>>>" + dataFile.MapFileData[key].Skilltime);
            }
        }
    }

    public void PrintTextData()
    {
    }
}
