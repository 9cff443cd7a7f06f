/*
 * Pooled terrain tile sprite. OnCreate caches the transform and renderer and seeds a material
 * shared by all plain tiles. InitData parents the tile and places it on one of four edge offsets
 * around a grid cell. SetSprite then either flips a plain sprite and gives it the shared material,
 * or rotates a wave sprite and gives it a wave material owned by that tile. OnDestroy releases the
 * tile's own material.
 */
using UnityEngine;
using DG.Tweening;

public class TerrainPool : MonoBehaviour {
    SpriteRenderer cacheSpriteRenderer;

    Material waveMaterial;

    public Transform cacheTransform;

    Vector3 pos;

    Vector3 eulerAngles55 = new Vector3(0, 0, -55);
    Vector3 eulerAngles180 = new Vector3(0, 0, 180);

    public void OnCreate()
    {
        cacheTransform = transform;
        cacheSpriteRenderer = cacheTransform.GetComponent<SpriteRenderer>();
        // Only the first tile that finds the static field empty supplies the shared material.
        // Reading Renderer.material returns an instance belonging to that renderer.
        if (GameData.mSprite2DMaterial == null)
        {
            GameData.mSprite2DMaterial = cacheSpriteRenderer.material;
        }
    }

    public void OnDes()
    {
        // InitData renames the tile to "grid-index", and this restores the neutral name when the
        // tile goes back to the pool.
        cacheTransform.name = "terrainSprite";
    }

    public void OnUse()
    {
        gameObject.SetActive(true);
    }

    void OnDestroy()
    {
        // Only tiles that were ever given a wave sprite own a material.
        if (waveMaterial != null)
        {
            Destroy(waveMaterial);
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="_grid"></param>
    public void InitData(int _grid, int _index, Transform _prent)
    {
        cacheTransform.name = _grid + "-" + _index;
        pos = MapBase.GetGridPosById(_grid);
        // Depth is forced to 0 before the local offset is applied.
        pos.z = 0;
        cacheTransform.SetParent(_prent);
        // Indices 0 and 4 both sit half a cell width to the left, 1 is below, 2 is to the right
        // and 3 is above. Any other index leaves whatever localPosition the tile had from its last
        // use.
        switch (_index)
        {
            case 0:
            case 4:
                cacheTransform.localPosition = pos + new Vector3(-GameData.grid_W_half, 0, 0);
                break;
            case 1:
                cacheTransform.localPosition = pos + new Vector3(0, -GameData.grid_H_half, 0);
                break;
            case 2:
                cacheTransform.localPosition = pos + new Vector3(GameData.grid_W_half, 0, 0);
                break;
            case 3:
                cacheTransform.localPosition = pos + new Vector3(0, GameData.grid_H_half, 0);
                break;
        }
        // Resetting here clears the rotation or flip that SetSprite may have set during a previous
        // use.
        cacheTransform.localEulerAngles = Vector3.zero;
        cacheTransform.localScale = Vector3.one;
        
    }
    /// <summary>
    /// 设置图片
    /// </summary>
    /// <param name="sp"></param>
    public void SetSprite(Sprite sp, int _scalePos,int _sortingOrder,bool isWave,int grid)
    {
        cacheSpriteRenderer.sprite = sp;
        cacheSpriteRenderer.sortingOrder = _sortingOrder;
        if(!isWave)
        {
            // For plain tiles, a positive _scalePos keeps unit scale and anything else uses
            // MathUtilLite.DirX as the scale.
            if (_scalePos > 0)
            {
                cacheTransform.localScale = Vector3.one;
            }
            else
            {
                cacheTransform.localScale = MathUtilLite.DirX;
            }

            cacheSpriteRenderer.material = GameData.mSprite2DMaterial;
        }
        else
        {
            if (_scalePos > 0)
            {
                cacheTransform.localEulerAngles = Vector3.zero;
            }
            else
            {
                // The sprite name must parse as an integer, or int.Parse throws. Its last three
                // digits choose the rotation: a name ending in 007 or 011 is turned 180 degrees,
                // and every other ending is turned -55.
                switch (int.Parse(sp.name) % 1000)
                {
                    case 7:
                    case 11:
                        cacheTransform.localEulerAngles = eulerAngles180;
                        break;
                    default:
                        cacheTransform.localEulerAngles = eulerAngles55;
                        break;
                }

            }
           
            // Each wave tile gets its own material so its delay and rect do not change other
            // tiles; it is created once per tile and reused on later calls.
            if (waveMaterial == null)
            {
                waveMaterial = new Material(GameData.mEpisodesMaterial);
            }
            Material material = waveMaterial;
            // The angles are in radians. 0.61086524 is 35 degrees, so endings 2 and 3 get a sine
            // of about 0.574. Endings 4, 7 and 11 use pi/2 and get 1. Every other ending gets 0.
            switch (int.Parse(sp.name) % 1000)
            {
                case 2:
                case 3:
                    material.SetFloat("_WaveRotation",Mathf.Sin(0.61086524f));
                    break;
                case 4:
                case 7:
                case 11:
                    material.SetFloat("_WaveRotation", Mathf.Sin(1.5707964f));
                    break;
                default:
                    material.SetFloat("_WaveRotation", Mathf.Sin(0)); 
                    break;
            }
            // With integer arguments, Unity's Random.Range excludes the maximum, so each tile gets
            // a whole-number delay from 0 to 24.
            material.SetFloat("_WaveDelay", Random.Range(0, 25));
            Rect rect = sp.rect;
            Vector4 vector4 = Vector4.zero;
            // The sprite's rectangle is scaled to 0..1 texture space. For example, a rect at (256,
            // 0) of size 128×128 in a 1024×512 texture gives (0.25, 0, 0.125, 0.25).
            vector4.x = rect.x / (float)sp.texture.width;
            vector4.y = rect.y / (float)sp.texture.height;
            vector4.z = rect.width / (float)sp.texture.width;
            vector4.w = rect.height / (float)sp.texture.height;
            material.SetVector("_Rect", vector4);

            material.SetFloat("_WaveIndentity", 0.5f);
            material.SetFloat("_WaveAmplitude", 3.5f);
            material.SetFloat("_WaveSpeed", 0.2f);
            // Assigning sharedMaterial makes the renderer use this exact per-tile material rather
            // than a further copy.
            cacheSpriteRenderer.sharedMaterial = material;
        }
    }

    public string GetSpriteName()
    {
        return cacheSpriteRenderer.sprite.name;
    }

    /// <summary>
    /// Returns 1 when there is no sprite. A non-numeric sprite name makes int.Parse throw.
    /// </summary>
    public int GetSpriteName_Int()
    {
        if (cacheSpriteRenderer.sprite != null)
        return int.Parse(cacheSpriteRenderer.sprite.name);

        return 1;
    }
}
