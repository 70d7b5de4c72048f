/*
 * Shows one hero model under this transform for UI panels. Each Set method releases the previous
 * hero, stops there when heroID is 0, otherwise destroys non-"Camera" children and builds a new
 * Hero with the given weapons for a chosen render mode. Update advances the hero each frame, and
 * OnDestroy releases it and clears children.
 */
using UnityEngine;

public class HeroBodyRender : MonoBehaviour {

    private Hero hero;

  

    public  void SetRenderHero(int heroID, string weaponID, string weaponID2)
    {
        if (hero != null)
        {
            hero.ReleaseResource(true);
            hero = null;
        }

        // Id 0 only releases the previous hero; other children are left in place.
        if (heroID == 0)
        {
            return;
        }

        CleanOthers();

        hero = new Hero(1111, heroID);
        hero.SetWeapon(weaponID, weaponID2);
        hero.HeroRenderUI(transform, null,false);
    }

    /// <summary>
    /// 清理掉渲染出来的其他东西 如翅膀
    /// </summary>
    private void CleanOthers()
    {
        // Unity defers Destroy to the end of the frame, so childCount and indices stay stable
        // during this loop.
        for (int i = 0; i < this.transform.childCount; i++ )
        {
            Transform t = this.transform.GetChild(i);

            if (t.name != "Camera")
            {
                Destroy(t.gameObject);
            }
        }
    }

    public void SetRenderHeroWin(int heroID, string weaponID, string weaponID2)
    {
        if (hero != null)
        {
            hero.ReleaseResource(true);
            hero = null;
        }

        if (heroID == 0)
        {
            return;
        }

        CleanOthers();

        hero = new Hero(1111, heroID);
        hero.SetWeapon(weaponID, weaponID2);
        hero.HeroRenderUIWin(transform);
    }

    public  void SetTalkHero(int heroID, string weaponID, string weaponID2)
    {
        if (hero != null)
        {
            hero.ReleaseResource(true);
            hero = null;
        }

        if (heroID == 0)
        {
            return;
        }

        CleanOthers();

        hero = new Hero(1111, heroID);
        // Differs from SetRenderHero only by lowering the model 0.45 before rendering.
        hero.tempPosition = new Vector3(0, -0.45f, 0);
        hero.SetWeapon(weaponID, weaponID2);
        hero.HeroRenderUI(transform, null,false);
    }

    protected  void Update()
    {
        if(hero != null)
            hero.UpdateUnitState(Time.deltaTime);
    }

    private void OnDestroy()
    {
        Destroy();
    }

    /// <summary>
    /// 释放掉
    /// </summary>
    private void Destroy()
    {
        if (hero != null)
        {
            hero.ReleaseResource(true);
            hero = null;
        }

        CleanOthers();
    }
}
