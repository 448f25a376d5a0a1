// Stand-in for the engine (UnityEngine): the navigation agent. No navigation mesh: a path is the straight line to
// the destination, and the agent walks it at its speed each frame, facing the way it goes.
using System;

namespace UnityEngine
{
    public sealed class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public float baseOffset;
        [NonSerialized] Vector3 target;
        [NonSerialized] bool stopped;
        public bool hasPath { get; private set; }
        public Vector3 velocity { get; private set; }

        public Vector3 destination
        {
            get { return hasPath ? target : transform.position; }
            set { SetDestination(value); }
        }

        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }

        public NavMeshPath path
        {
            get { var p = new NavMeshPath(); if (hasPath) p.corners = new[] { transform.position, target }; return p; }
        }

        public bool SetDestination(Vector3 target)
        {
            this.target = target;
            hasPath = true;
            return true;
        }

        // pauses the movement along the current path; the engine's Resume would go on
        public void Stop()
        {
            stopped = true;
            velocity = Vector3.zero;
        }

        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.corners = new[] { transform.position, targetPosition };
            return true;
        }

        internal override void EngineTick()
        {
            velocity = Vector3.zero;
            if (!hasPath || stopped) return;
            Vector3 to = target - transform.position;
            float distance = to.magnitude;
            if (distance <= stoppingDistance || distance == 0f) return;
            float step = Math.Min(speed * Time.deltaTime, distance - stoppingDistance);
            Vector3 way = to / distance;
            transform.position = transform.position + way * step;
            if (Time.deltaTime > 0f) velocity = way * (step / Time.deltaTime);
            if (way.x != 0f || way.z != 0f) transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0f, way.z));
        }
    }
}
