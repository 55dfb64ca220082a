using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QuadaNia.FX
{
    /// <summary>
    /// Floating 3D texts: each rises from a start point through a middle point to an end point,
    /// then goes back to the pool.
    /// </summary>
    public class TextFXCollection : MonoBehaviour
    {
        [SerializeField]
        private TextMesh sample;
        [SerializeField]
        private int poolSize = 6;
        [SerializeField]
        private float duration = 0.8f;

        private List<TextMesh> texts;

        public void Initialize()
        {
            texts = new List<TextMesh>();
            for (int i = 0; i < poolSize; i++)
            {
                TextMesh text = Instantiate(sample);
                text.gameObject.SetActive(false);
                texts.Add(text);
            }
        }

        /// <summary>
        /// Shows the text unless every text of the pool is in use.
        /// </summary>
        public void SetTextFX(Vector3 start, Vector3 middle, Vector3 end, string value)
        {
            foreach (TextMesh text in texts)
            {
                if (!text.gameObject.activeSelf)
                {
                    text.text = value;
                    text.transform.position = start;
                    text.gameObject.SetActive(true);
                    StartCoroutine(move(text, start, middle, end));
                    return;
                }
            }
        }

        private IEnumerator move(TextMesh text, Vector3 start, Vector3 middle, Vector3 end)
        {
            for (float t = 0f; t < duration; t += Time.deltaTime)
            {
                float half = t / duration * 2f;
                text.transform.position = half < 1f ? start + (middle - start) * half : middle + (end - middle) * (half - 1f);
                yield return null;
            }
            text.gameObject.SetActive(false);
        }
    }
}
