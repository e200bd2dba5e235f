using UnityEngine;

/// <summary>
/// The side of a Personaggio that a player drives: the joystick it runs by, and the keys' timer.
/// </summary>
public class PersonaggioPlayer : MonoBehaviour
{
	public JoystickMobile joystick;

	[ReadOnly]
	public int timerTastiera;

	public void SetPropertyTimerTastiera(int valore)
	{
		timerTastiera = valore;
	}
}
