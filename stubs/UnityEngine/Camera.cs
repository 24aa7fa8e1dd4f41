// Stand-in for UnityEngine.Camera (Unity 4 API): orthographic or perspective projection between screen and world.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }

        /// <summary>
        /// This is always the screen's width over its height and is read-only here; in Unity aspect
        /// can also be set.
        /// </summary>
        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        // The point at the given screen position and view depth, in camera space (camera looks along +z).
        private Vector3 ViewPoint(Vector3 screen, float depth)
        {
            // Screen positions span the whole screen here; Unity maps them over the camera's
            // viewport rect, which may cover only part of the screen.
            float nx = screen.x / Screen.width * 2f - 1f;
            float ny = screen.y / Screen.height * 2f - 1f;
            if (orthographic)
            {
                return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, depth);
            }
            float tan = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
            return new Vector3(nx * tan * aspect * depth, ny * tan * depth, depth);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Transform t = transform;
            Vector3 near = t.position + t.rotation * ViewPoint(position, nearClipPlane);
            Vector3 direction = orthographic ? t.forward : t.rotation * ViewPoint(position, 1f);
            return new Ray(near, direction);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            return t.position + t.rotation * ViewPoint(position, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float nx, ny;
            if (orthographic)
            {
                nx = local.x / (orthographicSize * aspect);
                ny = local.y / orthographicSize;
            }
            else
            {
                float tan = (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
                nx = local.x / (local.z * tan * aspect);
                ny = local.y / (local.z * tan);
            }
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }

        internal override void CopyFrom(Component original)
        {
            Camera o = (Camera)original;
            orthographic = o.orthographic;
            orthographicSize = o.orthographicSize;
            fieldOfView = o.fieldOfView;
            nearClipPlane = o.nearClipPlane;
            farClipPlane = o.farClipPlane;
            depth = o.depth;
        }
    }
}
