// Stand-in for the Unity engine (see README): the built-in components and assets the scripts use.
// There is no renderer, sound device or physics engine: drawing does nothing, the spectrum is
// whatever the host puts in Player.spectrum, and a body only adds up its forces.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal Vector3 velocity, force;

        public void AddForce(Vector3 force) { this.force = this.force + force; }
    }

    public class Material
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = Color.white;

        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0;
        }
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])points.Clone(); }
            set { points = (Vector3[])value.Clone(); }
        }

        public void RecalculateBounds() { }

        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component
    {
        Mesh given;
        bool own;

        // The first read gives this filter its own copy of the mesh it was given.
        public Mesh mesh
        {
            get
            {
                if (!own)
                {
                    Mesh copy = new Mesh();
                    copy.vertices = given.vertices;
                    given = copy;
                    own = true;
                }
                return given;
            }
            set { given = value; own = false; }
        }
    }

    public enum FFTWindow { Rectangular }

    public class AudioSource : Behaviour
    {
        public float time;
        public float pitch = 1;

        /// <summary>
        /// Does nothing in this stub; Unity starts playing the source's clip.
        /// </summary>
        public void Play() { }

        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // Copies Player.spectrum whatever the channel and window; Unity takes the spectrum of
            // the audio actually playing.
            System.Array.Copy(Player.spectrum, samples, System.Math.Min(samples.Length, Player.spectrum.Length));
        }
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                GameObject o = GameObject.Find("Main Camera");
                return o == null ? null : o.camera;
            }
        }

        /// <summary>
        /// Returns true without drawing anything; Unity renders the six faces into the cubemap.
        /// </summary>
        public bool RenderToCubemap(Cubemap cubemap) { return true; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        Color[,] pixels;

        public Texture2D(int width, int height) { pixels = new Color[width, height]; }

        public void SetPixel(int x, int y, Color color) { pixels[x, y] = color; }

        public void Apply() { }
    }

    public class RenderTexture : Texture { }

    public class Cubemap : Texture { }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }
}
