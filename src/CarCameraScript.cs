using UnityEngine;

/// <summary>
/// Chase camera behind the chosen car, damping rotation and height, with a wider view at higher
/// speed.
/// </summary>
[System.Serializable]
public class CarCameraScript : MonoBehaviour
{
	// Indicates the transformation variables
	public Transform user1;
	public Transform user2;
	public Transform user3;
	public Transform user4;
	public Transform car;
	public float distance = 6.4f;
	public float height = 1.4f;
	public float rotationDamping = 3.0f;
	public float heightDamping = 2.0f;
	public float zoomRatio = 0.5f;
	Vector3 rotationVector ;
	// Indicates the default fov variable
	public float DefaultFOV = 60;
	
	
	
	/// <summary>
	/// If CarSelection is outside 1..4, car keeps its Inspector value and LateUpdate uses it as is.
	/// </summary>
	void  Start (){
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 1)
			car = user1;// Apunta la camara al auto
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 2)
			car = user2;// Apunta la camara al auto
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 3)
			car = user3;// Apunta la camara al auto
		// Verify the car select in option menu
		if (PlayerPrefs.GetInt("CarSelection") == 4)
			car = user4;// Apunta la camara al auto
	}
	
	void  Update (){
	}
	
	/// <summary>
	/// Runs in LateUpdate so the camera follows the car's position after it has moved this frame.
	/// </summary>
	void  LateUpdate (){
		// Obtain the rotation angle
		float wantedRotationAngle  = rotationVector.y;
		// Obtain the height points
		float wantedHeight = car.position.y + height;
		// Obtain the current rotation angle
		float currentRotationAngle = gameObject.transform.eulerAngles.y;
		// Obtain the current height
		float currentHeight = gameObject.transform.position.y;
		// Damp the rotation around y 
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		// Convert the angle into a rotation around y
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		// Set the position of the camera on the x-z plane to:
		this.transform.position = car.position;
		// Equal to transform.position = transform.position - currentRotation * Vector3.forward * distance;
		this.transform.position -= currentRotation * Vector3.forward * distance;
		// Set the height of the camera
		Vector3 position = this.transform.position;
		// Only the height is damped; the x-z position snaps to distance behind the car each frame.
		position.y = currentHeight;
		this.transform.position = position;
		// Always look at the car
		this.transform.LookAt(car);
	}
	
	/// <summary>
	/// When the car moves backward faster than 0.5 along its own forward axis, the wanted angle
	/// flips 180 degrees so the camera stays behind the direction of travel.
	/// </summary>
	void  FixedUpdate (){
		// Verify the car speed is low than -0.5
		if(car.InverseTransformDirection(car.rigidbody.velocity).z < -0.5f)
			rotationVector.y = car.eulerAngles.y + 180;
		else
			rotationVector.y = car.eulerAngles.y;
		// Obtain the magnitud
		float speed = car.rigidbody.velocity.magnitude;
		// Field of view grows with speed; at 20 units per second, ratio 0.5 and a 0.02 step it is
		// 60 + 2 = 62.
		camera.fieldOfView = DefaultFOV + speed * zoomRatio * Time.deltaTime * 10;
	}
}
