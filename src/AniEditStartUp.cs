using UnityEngine;

using Object = UnityEngine.Object;

public class AniEditStartUp : MonoBehaviour
{
    static public bool bAnimationEditor = false;

    /// <summary>
    /// 当前技能ID，由于编辑器不会经过技能表运算   用于编辑器显示当前技能
    /// </summary>
    public static int EditorCurrUseSkillID = 0;
 
    // Use this for initialization
    void Start()
    {
        // Marks that the animation editor is running. The object survives scene loads, so Update
        // keeps ticking AssetManager and ModelAnimEffManager.
        bAnimationEditor = true;
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        AssetManager.Instance.Update();
        ModelAnimEffManager.Instance.Update();
    }

    void OnLevelWasLoaded(int level)
    {
        // Any level load sets loadFinish; the level index is not checked.
        EditorDataLoader.loadFinish = true;
      
        Debug.Log("OnLevelWasLoaded  2");
    }
}
