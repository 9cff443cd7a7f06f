/*
 * Outlines chosen GameObjects from a camera. Each target's renderers are recorded into a command
 * buffer that fills their shapes into an offscreen texture. Every frame OnRenderImage runs that
 * buffer and then blits the fill through the base class's outline material into a second texture,
 * which a RawImage shows. The camera image passes through unchanged. The static AddTarget and
 * RemoveTarget act on the most recently awakened instance. A change in a target's shaking state
 * rebuilds the whole buffer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class OutlinePostEffect : PostEffectBase
{
    /// <summary>
    /// Set in Awake; the static methods dereference it, so they need an awakened instance.
    /// </summary>
    static OutlinePostEffect instance;

    public RawImage mapObjectOutlineImage;
    /// <summary>
    /// Objects whose renderers are recorded; AddTarget keeps duplicates out.
    /// </summary>
    public List<GameObject> targetObjects = new List<GameObject>();

    /// <summary>
    /// Outline Color
    /// </summary>
    public Color outlineColor = Color.white;
    /// <summary>
    /// Passed to the shader as 1 or 0.
    /// </summary>
    public bool outlineFlash = true;

    [Range(0.0f, 10.0f)]
    public float outlineThickness = 3.0f;

    [Range(1.0f, 10.0f)]
    public float outlineFlashSpeed = 2.0f;

    [Range(0.0f, 1.0f)]
    public float outlineFlashMinAlpha = 0.0f;
    [Range(0.0f, 1.0f)]
    public float outlineFlashMaxAlpha = 1.0f;

    /// <summary>
    /// Screen-sized fill target with no depth buffer, cleared to black at the start of every buffer
    /// run.
    /// </summary>
    RenderTexture renderTexture;
    RenderTexture renderTextureOutline;
    private CommandBuffer commandBuffer;

    public Shader objectShapeFillShader;
    public Shader objectShapeFillAndShakeShader;

    Material shapeFillMaterial;
    Material shapeFillAndShakeMaterial;
    /// <summary>
    /// Per-renderer copies of shapeFillMaterial made by DrawRenderer; they are destroyed on every
    /// rebuild and on destroy.
    /// </summary>
    List<Material> drawMaterials = new List<Material>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (shapeFillMaterial == null)
        {
            shapeFillMaterial = new Material(objectShapeFillShader);
        }
        if (shapeFillAndShakeMaterial == null)
        {
            shapeFillAndShakeMaterial = new Material(objectShapeFillAndShakeShader);
        }

        commandBuffer = new CommandBuffer();

        // Both textures are taken once, at the screen size current during Start.
        if (renderTexture == null)
        {
            renderTexture = RenderTexture.GetTemporary(Screen.width, Screen.height, 0);
            renderTextureOutline = RenderTexture.GetTemporary(Screen.width, Screen.height, 24);
            mapObjectOutlineImage.texture = renderTextureOutline;
            mapObjectOutlineImage.SetNativeSize();
            // The outline image is visible only while there are targets.
            mapObjectOutlineImage.gameObject.SetActive(targetObjects.Count > 0);
        }

        // Records any targets assigned before the first frame.
        RefreshCommandBuffer();
    }

    private void OnDestroy()
    {
        RenderTexture.ReleaseTemporary(renderTexture);
        RenderTexture.ReleaseTemporary(renderTextureOutline);
        foreach (Material drawMaterial in drawMaterials)
        {
            DestroyImmediate(drawMaterial);
        }
        drawMaterials.Clear();
        if (shapeFillMaterial)
        {
            DestroyImmediate(shapeFillMaterial);
            shapeFillMaterial = null;
        }
        if (commandBuffer != null)
        {
            commandBuffer.Release();
            commandBuffer = null;
        }
    }

    /// <summary>
    /// Records only the new target's draw calls on top of the existing buffer, without a rebuild;
    /// adding an object already in the list does nothing.
    /// </summary>
    public static void AddTarget(GameObject addTarget)
    {
        if (!instance.targetObjects.Contains(addTarget))
        {
            instance.targetObjects.Add(addTarget);
            instance.mapObjectOutlineImage.gameObject.SetActive(true);
            instance.DrawRenderer(addTarget);
        }
    }

    public static void RemoveTarget(GameObject removeTarget)
    {
        // Removal rebuilds the whole buffer because a CommandBuffer cannot drop individual
        // commands.
        if (instance.targetObjects.Contains(removeTarget))
        {
            instance.targetObjects.Remove(removeTarget);
            Building_Shake building_Shake = removeTarget.GetComponent<Building_Shake>();
            if (building_Shake != null)
            {
                building_Shake.Event_IsShakingChanged -= instance.BuildingShake_Event_IsShakingChanged;
            }
            instance.RefreshCommandBuffer();
            if (instance.targetObjects.Count == 0)
            {
                instance.mapObjectOutlineImage.gameObject.SetActive(false);
            }
        }
    }

    public void RefreshCommandBuffer()
    {
        // Clearing drops every recorded draw first, so the old per-renderer materials are no
        // longer referenced and can be destroyed.
        commandBuffer.Clear();
        foreach (Material drawMaterial in drawMaterials)
        {
            Destroy(drawMaterial);
        }
        drawMaterials.Clear();
        commandBuffer.SetRenderTarget(renderTexture);
        commandBuffer.ClearRenderTarget(true, true, Color.black);
        foreach (GameObject item in targetObjects)
        {
            DrawRenderer(item);
        }
    }

    private void DrawRenderer(GameObject target)
    {
        // Every renderer on the target and its active children gets one draw call.
        Renderer[] rendererList = target.GetComponentsInChildren<Renderer>();

        Material material = null;
        foreach (var item in rendererList)
        {
            Building_Shake building_Shake = item.GetComponent<Building_Shake>();
            // Renderers without a Building_Shake, or not shaking, get their own fill material copy
            // so each can hold its own main texture.
            if (building_Shake == null || !building_Shake.IsShaking)
            {
                material = new Material(instance.shapeFillMaterial);
                drawMaterials.Add(material);
                material.SetTexture("_MainTex", item.sharedMaterial.mainTexture);
                if (building_Shake != null)
                {
                    // Removing before adding keeps a single subscription across repeated rebuilds,
                    // so one state change triggers one rebuild.
                    building_Shake.Event_IsShakingChanged -= instance.BuildingShake_Event_IsShakingChanged;
                    building_Shake.Event_IsShakingChanged += instance.BuildingShake_Event_IsShakingChanged;
                }
            }
            else
            {
                // Shaking renderers use the shared shake material, which gets the sprite's texture
                // and sub-rectangle.
                material = instance.shapeFillAndShakeMaterial;
                material.SetTexture("_MainTex", item.sharedMaterial.mainTexture);

                // This branch requires a SpriteRenderer with a sprite. The sprite's pixel rect is
                // turned into fractions of its texture.
                SpriteRenderer spriteRenderer = item as SpriteRenderer;
                Rect rect = spriteRenderer.sprite.rect;
                
                Vector4 spriteRect = Vector4.zero;
                // For example, a 64x32 sprite at pixel (128, 0) in a 256x256 texture gives (0.5,
                // 0, 0.25, 0.125).
                spriteRect.x = rect.x / spriteRenderer.sprite.texture.width;
                spriteRect.y = rect.y / spriteRenderer.sprite.texture.height;
                spriteRect.z = rect.width / spriteRenderer.sprite.texture.width;
                spriteRect.w = rect.height / spriteRenderer.sprite.texture.height;
                material.SetVector("_Rect", spriteRect);
                material.SetFloat("_ShakeAmplitude", 0.01f);
                material.SetFloat("_ShakeSpeed", 1);


                building_Shake.Event_IsShakingChanged -= instance.BuildingShake_Event_IsShakingChanged;
                building_Shake.Event_IsShakingChanged += instance.BuildingShake_Event_IsShakingChanged;
            }

            commandBuffer.DrawRenderer(item, material);
        }
    }

    /// <summary>
    /// A shaking change rebuilds all targets, moving the renderer between the plain fill material
    /// and the shake material.
    /// </summary>
    private void BuildingShake_Event_IsShakingChanged(bool obj)
    {
        RefreshCommandBuffer();
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Fills renderTexture with the current shapes before the outline pass reads it.
        Graphics.ExecuteCommandBuffer(commandBuffer);
        _Material.SetColor("_OutlineColor", outlineColor);
        _Material.SetFloat("_OutlineThickness", outlineThickness);
        _Material.SetFloat("_OutlineFlash", outlineFlash ? 1 : 0);
        _Material.SetFloat("_OutlineFlashSpeed", outlineFlashSpeed);
        _Material.SetFloat("_OutlineFlashMinAlpha", outlineFlashMinAlpha);
        _Material.SetFloat("_OutlineFlashMaxAlpha", outlineFlashMaxAlpha);
        _Material.SetFloat("_MainTexWidth", source.width);
        _Material.SetFloat("_MainTexHeight", source.height);

        // The outline result goes to the RawImage's texture rather than the camera output.
        Graphics.Blit(renderTexture, renderTextureOutline, _Material);
        Graphics.Blit(source, destination);
    }
}
