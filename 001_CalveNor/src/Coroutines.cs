using System;
using System.Collections;

/// <summary>
/// Coroutines that call an action later; the waits are _coroutine's.
/// </summary>
public static class Coroutines
{
	/// <summary>Calls the action on the next frame (a wait of no seconds ends on the next frame).</summary>
	public static IEnumerator NextFrame(Action azione) => _coroutine.Chiama(azione, 0);
}
