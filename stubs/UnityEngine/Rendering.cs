// Stand-in for Unity's rendering parts the scripts touch: Sprite, Material, Renderer, MeshRenderer,
// TrailRenderer, ParticleSystem and TextMesh. Nothing is drawn; they keep what the scripts set.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }

    public class Renderer : Component
    {
        private Material _material;

        // Unity gives each renderer its own material instance on first use.
        public Material material
        {
            get => _material ??= new Material { name = name + " (Instance)" };
            set => _material = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor { get; set; } = Color.white;

        public Color endColor { get; set; } = Color.white;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public int maxParticles { get; set; } = 1000;

        public Color startColor { get; set; } = Color.white;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}
