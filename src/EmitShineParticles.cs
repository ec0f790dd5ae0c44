using UnityEngine;

/// <summary>
/// The sparkle burst played when a step is done or an item is chosen.
/// </summary>
[RequireComponent (typeof (EllipsoidParticleEmitter))]
public class EmitShineParticles : Singleton<EmitShineParticles> {

	public void EmitTheParticles() {
		GetComponent<EllipsoidParticleEmitter>().Emit();
	}
}
