/*
 * Stand-in for TextMeshPro (TMPro), the engine's text package: only TMP_Text, a component whose
 * text the code sets and the host shows.
 */
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text;
    }
}
