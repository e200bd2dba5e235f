/*
 * Raises and lowers a pinball arm through the motor of its 2D hinge. Raising sets the motor speed
 * to minus potenzaSalita, or with flip turns the motor off, and lowering does the reverse; alzato
 * keeps the state.
 */
using UnityEngine;

public class BraccioPinball : MonoBehaviour
{
	public HingeJoint2D vincolo;

	public Touchable trigger;

	public float potenzaSalita;

	public float potenzaDiscesa;

	public bool flip;

	public AudioClip suono;

	[ReadOnly]
	public bool alzato;

	public void AlzaBraccio()
	{
		this.alzato = true;
		if (this.flip)
		{
			this.vincolo.useMotor = false;
		}
		else
		{
			// JointMotor2D is a struct, so it is copied out, changed and written back for the
			// joint to take the change.
			JointMotor2D motor = this.vincolo.motor;
			motor.motorSpeed = -this.potenzaSalita;
			this.vincolo.motor = motor;
		}
		if (this.suono != null)
		{
			GameManager.instance.audioManager.SuonaEffetto(this.suono, 1f, 0f);
		}
	}

	public void AbbassaBraccio()
	{
		this.alzato = false;
		if (this.flip)
		{
			this.vincolo.useMotor = true;
			return;
		}
		JointMotor2D motor = this.vincolo.motor;
		motor.motorSpeed = this.potenzaDiscesa;
		this.vincolo.motor = motor;
	}
}
