// Stand-in for TextMesh Pro (TMPro): the text component that src/ writes. Nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Behaviour
    {
        public string text;
    }
}
