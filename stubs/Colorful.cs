// Stand-ins for the Colorful image effects (not their code): plain components; nothing is drawn.
using UnityEngine;

public class CC_Vintage : MonoBehaviour
{
}

public class CC_FastVignette : MonoBehaviour
{
}
