/*
 * Pause copies a Rigidbody's velocity and angular velocity into a VelocityTmp component added to
 * the given object, then makes the body kinematic. Resume restores both values, makes the body
 * dynamic again and removes the component.
 */
using UnityEngine;


public class VelocityTmp : MonoBehaviour {
	private Vector3 _angularVelocity;
	
	private Vector3 _velocity;
	
	public Vector3 AngularVelocity {
		get { return _angularVelocity; }
	}

	public Vector3 Velocity {
		get { return _velocity; }
	}

	public void Set(Rigidbody rigidbody) {
		_angularVelocity = rigidbody.angularVelocity;
		_velocity = rigidbody.velocity;
	}
}


public static class RigidbodyExtension {
	static Vector3 _angularVelocity;
	
	static Vector3 _velocity;

 	/// <summary>
	/// ポーズ
 	/// </summary>
	public static void Pause(this Rigidbody rigidbody, GameObject gameObject) {
		gameObject.AddComponent<VelocityTmp>().Set(rigidbody);
		rigidbody.isKinematic = true;

	}

	/// <summary>
	/// ポーズの再開
	/// </summary>
	public static void Resume(this Rigidbody rigidbody, GameObject gameObject) {
		// Calling Resume without a prior Pause returns here and leaves the body untouched.
		if (gameObject.GetComponent<VelocityTmp>() == null) {
			return;
		}
		rigidbody.velocity = gameObject.GetComponent<VelocityTmp>().Velocity;
		rigidbody.angularVelocity = gameObject.GetComponent<VelocityTmp>().AngularVelocity;
		rigidbody.isKinematic = false;
		Object.Destroy(gameObject.GetComponent<VelocityTmp>());
	}
}
