/*
 * Rebuilds this object's mesh every frame from its first-seen vertices, so deformations never
 * accumulate. Optional Perlin noise displaces each axis, and an optional sine wave ripples the
 * radius along the polar angle; scene code toggles these through the public setters.
 */
using UnityEngine;

public class Wobbel : MonoBehaviour
{

    public bool randomDeformation = true;
    public float randScale;
    public float randSpeed = 1f;

    public float waveScale = 0.05f;
    public float waveSpeed = 1f;
    public float waveLength = 0.01f;
    public bool waveDeformation = false;

    public bool recalculateNormals = false;

    /// <summary>
    /// Captured on the first Update and used as the undeformed shape in every later frame.
    /// </summary>
    Vector3[] baseVertices;
    Perlin noise;

    // Use this for initialization
    void Start()
    {
        noise = new Perlin();
    }

    // Update is called once per frame
    void Update()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector3 rotation = transform.eulerAngles;

        // Save base vertices for calculating the waves
        if (baseVertices == null)
        {
            baseVertices = mesh.vertices;
        }

        Vector3[] vertices = new Vector3[baseVertices.Length];

        // Perlin offset:
        float randomX = Time.time * randSpeed + 0.1365143f;
        // Each axis uses a different constant offset so the three noise fields differ, while
        // Time.time * randSpeed shifts all of them over time.
        float randomY = Time.time * randSpeed + 1.21688f;
        float randomZ = Time.time * randSpeed + 2.5564f;

        for (int i = 0; i < vertices.Length; i++)
        {
            Vector3 b = baseVertices[i];

            if (randomDeformation)
            {
                b.x += noise.Noise(randomX + b.x, randomX + b.y, randomX + b.z) * randScale;
                b.y += noise.Noise(randomY + b.x, randomY + b.y, randomY + b.z) * randScale;
                b.z += noise.Noise(randomZ + b.x, randomZ + b.y, randomZ + b.z) * randScale;
            }

            // Only this branch applies the transform's rotation to the vertices; with random
            // deformation alone they stay unrotated.
            if (waveDeformation)
            {
                // Transform to spherical coordinates
                float r = b.magnitude;
                // Theta is measured from the local +y axis, so the wave runs in bands from pole to
                // pole.
                float theta = Mathf.Acos(b.y / r);
                // With waveLength 0.01 the sine advances 100 radians per radian of theta, and
                // waveScale 0.05 moves the radius at most 0.05 either way.
                float phi = Mathf.Atan2(b.z, b.x);

                // Perform animation
                r += waveScale * Mathf.Sin(1/waveLength * theta + Time.time * waveSpeed);

                // Transform to cartesian coordinates
                b.x = r * Mathf.Sin(theta) * Mathf.Cos(phi);
                b.y = r * Mathf.Cos(theta);
                b.z = r * Mathf.Sin(theta) * Mathf.Sin(phi);

                // Recalculate rotation
                b = Quaternion.AngleAxis(rotation.x, Vector3.right) * b;
                b = Quaternion.AngleAxis(rotation.y, Vector3.up) * b;
                b = Quaternion.AngleAxis(rotation.z, Vector3.forward) * b;
            }

            vertices[i] = b;
        }

        // Update mesh
        mesh.vertices = vertices;
        // Normal recalculation is opt-in; without it the mesh keeps the normals it already had.
        if (recalculateNormals)
        {
            mesh.RecalculateNormals();
        }
        mesh.RecalculateBounds();
    }

    /// <summary>
    /// The setters and Enable methods only store values, which take effect in the next Update.
    /// </summary>
    public void SetRandScale(float randScale)
    {
        this.randScale = randScale;
    }

    public void SetRandSpeed(float randSpeed)
    {
        this.randSpeed = randSpeed;
    }


    public void SetWaveScale(float waveScale)
    {
        this.waveScale = waveScale;
    }

    public void SetWaveSpeed(float waveSpeed)
    {
        this.waveSpeed = waveSpeed;
    }

    public void SetWaveLenght(float waveLength)
    {
        this.waveLength = waveLength;
    }

    public void EnableWaves(bool waves)
    {
        waveDeformation = waves;
    }

    public void EnableRandom(bool random)
    {
        randomDeformation = random;
    }
}
