/*
 * Declares one method through which a caller hands an implementer a delta time.
 */
using UnityEngine;
using UnityEngine.Rendering;
using TMPro;

public interface IDeltaTimeIniettabile
{
	void IniettaDeltaTime(float deltaTime);
}
