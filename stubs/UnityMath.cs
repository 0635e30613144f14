// Stand-in for Unity's maths and physics: Vector3, Quaternion, Color, Ray, RaycastHit, Camera,
// Collider (a box around its transform) and Physics.Raycast. No renderer, no physics engine.
using System;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Dot(Vector3 a, Vector3 b){ return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b){ return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }

		public override string ToString(){ return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// Degrees, applied as Unity does: around z, then x, then y.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z){
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees){
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q){ return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static float Dot(Quaternion a, Quaternion b){ return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static float Angle(Quaternion a, Quaternion b){
			return (float)(2 * Math.Acos(Math.Min(Math.Abs(Dot(a, b)), 1)) * 180 / Math.PI);
		}

		/// <summary>
		/// Turns from toward to by at most maxDegreesDelta.
		/// </summary>
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta){
			float angle = Angle(from, to);
			if(angle <= maxDegreesDelta){ return to; }
			double t = maxDegreesDelta / angle, dot = Dot(from, to), sign = dot < 0 ? -1 : 1;
			double theta = Math.Acos(Math.Min(Math.Abs(dot), 1)), s = Math.Sin(theta);
			float a = (float)(Math.Sin((1 - t) * theta) / s), b = (float)(sign * Math.Sin(t * theta) / s);
			return new Quaternion(a * from.x + b * to.x, a * from.y + b * to.y, a * from.z + b * to.z, a * from.w + b * to.w);
		}

		/// <summary>
		/// The rotation whose forward is the given direction, with the world's up kept up.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward){
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if(r.magnitude < 0.5f){ r = new Vector3(1, 0, 0); }
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if(trace > 0){
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if(r.x > u.y && r.x > f.z){
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if(u.y > f.z){
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float q = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / q, (f.y + u.z) / q, q / 4, (r.y - u.x) / q);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString(){ return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction){ this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	/// <summary>
	/// A box of the given size, centred on its transform and turned with it.
	/// </summary>
	public class Collider : Component {
		/// <summary>
		/// Here Collider itself is a box with a size field. In Unity, Collider has no size;
		/// BoxCollider carries it.
		/// </summary>
		public Vector3 size = Vector3.one;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		/// <summary>
		/// The aspect stays fixed at 16:9, whereas Unity derives it from the screen or view size.
		/// </summary>
		public float aspect = 16f / 9;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			// Enabled is not checked here, whereas Unity's Camera.main gives only an enabled
			// camera tagged MainCamera.
			get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// A ray from the camera through a point of the view, (0,0) at the bottom left, (1,1) at the top right.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position){
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
			var local = new Vector3((position.x * 2 - 1) * h * aspect, (position.y * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public static class Physics {
		/// <summary>
		/// The nearest collider of an active object that the ray crosses within maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance){
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach(Collider c in Engine.Active().SelectMany(g => g.components).OfType<Collider>()){
				Quaternion back = Quaternion.Inverse(c.transform.rotation);
				Vector3 o = back * (ray.origin - c.transform.position), d = back * ray.direction;
				// The entry distance starts at 0, so a ray that starts inside a box hits it at
				// distance 0. Unity's Physics.Raycast does not detect colliders that contain the
				// ray's origin.
				float enter = 0, exit = nearest;
				for(int axis = 0; axis < 3 && enter <= exit; axis++){
					float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z, da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float half = (axis == 0 ? c.size.x : axis == 1 ? c.size.y : c.size.z) / 2;
					if(Math.Abs(da) < 1e-6f){
						if(Math.Abs(oa) > half){ exit = -1; }
						continue;
					}
					float t1 = (-half - oa) / da, t2 = (half - oa) / da;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if(enter <= exit && (hitInfo.collider == null || enter < nearest)){
					nearest = enter;
					hitInfo = new RaycastHit{ collider = c, point = ray.origin + ray.direction * enter, distance = enter };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
