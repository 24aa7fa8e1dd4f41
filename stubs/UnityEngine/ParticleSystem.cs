// Stand-in for UnityEngine.ParticleSystem (Unity 4 API): a particle emitter component (nothing is emitted).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
    }
}
