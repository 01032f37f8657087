/*
 * Keeps world-space particles moving with their emitter. Each frame after enabling, it measures
 * how far the transform moved and shifts every live particle by the same amount. Awake forces
 * world simulation, or disables the component if there is no ParticleSystem. OnEnable sizes a
 * particle buffer to maxParticles and starts the coroutine; OnDisable stops it and drops the
 * buffer.
 */
using UnityEngine;
using System.Collections;

public class ParticlePosForceUpdater : CachingMonoBehaviour {

    ParticleSystem _particleSys;
    ParticleSystem.Particle[] _aliveParticles;
    Vector3 _prevPosition;
    Coroutine _forceUpdateCo;

    void Awake() {
        _particleSys = GetComponent<ParticleSystem>();

        if (_particleSys != null) {
            _particleSys.simulationSpace = ParticleSystemSimulationSpace.World;

            // Only an exact unit scale is nudged, to 1.01 in x; any other scale is left alone.
            if (cachingTR.localScale == Vector3.one) cachingTR.localScale = new Vector3(1.01f, 1f, 1f);
        }
        else {
            enabled = false;
        }
    }

    void OnEnable() {
        if (_particleSys != null) {
            _prevPosition = cachingTR.position;
            _aliveParticles = new ParticleSystem.Particle[_particleSys.maxParticles];

            _forceUpdateCo = StartCoroutine(Co_ForceUpdatePos());
        }
    }

    void OnDisable() {
        if (_forceUpdateCo != null) {
            StopCoroutine(_forceUpdateCo);
            _forceUpdateCo = null;
        }
        _aliveParticles = null;
    }
    
    IEnumerator Co_ForceUpdatePos() {
        while (true) {
            yield return null;
            syncPosition();
        }
    }

    void syncPosition() {
        Vector3 newPos = cachingTR.position;

        if (_prevPosition != newPos) {
            Vector3 diffPos = newPos - _prevPosition;
            _prevPosition = newPos;

            int aliveCnt = _particleSys.GetParticles(_aliveParticles);

            for (int i = 0; i < aliveCnt; i++) _aliveParticles[i].position += diffPos;

            _particleSys.SetParticles(_aliveParticles, aliveCnt);
        }
    }
}
