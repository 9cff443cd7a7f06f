// Stand-in for Unity's CommandBuffer: records nothing, since nothing is drawn.
namespace UnityEngine.Rendering
{
    public struct RenderTargetIdentifier
    {
        readonly Texture texture;

        public RenderTargetIdentifier(Texture tex) { texture = tex; }

        public static implicit operator RenderTargetIdentifier(Texture tex) { return new RenderTargetIdentifier(tex); }
    }

    public class CommandBuffer
    {
        public string name { get; set; }

        public void Clear() { }
        public void Release() { }
        public void SetRenderTarget(RenderTargetIdentifier rt) { }
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public void DrawRenderer(Renderer renderer, Material material) { }
    }
}
