// Stand-in for Prime31's MonoBehaviourGUI, the plugin's MonoBehaviour base class for its demo GUIs.
namespace Prime31
{
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour
	{
	}
}
