using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sits on the object that a Muovi event targets and runs its event when the animation sends it.
/// </summary>
public class InvokeAttachment : MonoBehaviour
{
	/// <summary>
	/// Whether an event is being fired: not, now, or already.
	/// </summary>
	public enum IsInInvoke { No, Si, Gia }

	public UnityEvent evento;

	public void SendMessage()
	{
		evento.Invoke();
	}
}
