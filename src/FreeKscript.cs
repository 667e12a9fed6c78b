/*
 * Runs a swipe-driven free kick. rePosition sets a random spot 25 to 29 units from the goal,
 * resets the ball and camera, and in wall mode places the wall. Update turns a press, the held
 * path and the release into an aim point, a shifted curl aim, a lift and a curl strength. A valid
 * swipe fires ShootDelayTime 1.1 seconds later. Shoot then launches the ball once, curls it each
 * frame until z 44, and rePosition runs again 2.55 seconds after launch. Static fields hand kick
 * state to other scripts.
 */
using UnityEngine;

public class FreeKscript : MonoBehaviour
{
	public Transform _goalObj;
	public Transform _freekickPosObj;
	private float _freeKickRange;
	private float _freeKickAngle;

	public GameObject _mainCamera;
	public GameObject _ball;
	public Transform _ballMesh;
	private float _shootSpeed = 0.77f;
	/// <summary>
	/// _pos1 is the press point, _pos3 the release point, and _pos2 the mean of all held samples,
	/// which _curveComp counts.
	/// </summary>
	private Vector2 _pos1;
	private Vector2 _pos2;
	private Vector2 _pos3;
	private bool _shootFree = false;

	private bool _rePosLock = true;
	public float _shootBalance;
	public float _shootPower;
	private int _curveComp;
	public float _curveDist;

	public Vector3 _camPos = Vector3.zero;
	public bool _camMove;

	public GameObject _GoalKeeperTest;
	/// <summary>
	/// Set when the kick fires; baraj reads a nonzero _gKAnimX as its cue to jump.
	/// </summary>
	public static float _gKAnimX = 0;
	public static float _gKAnimY = 0;
	public static bool _kickFree = false;

	private Vector3 _shootVector = Vector3.zero;
	private Vector3 _shootVector2 = Vector3.zero;
	private Vector3 _shootCurveVector = Vector3.zero;
	public GameObject Baraj;
	public float barajUzaklik = 9.15f;
	private float _shootDistance2;
	private float _shootDistanceF;

	private Vector3 _finalGoalPos = Vector3.zero;
	private Vector3 _finalGoalPos2 = Vector3.zero;

	private bool _rePosPerm;
	private bool _rePosPerm2;
	private bool _ballRotate = false;
	private bool _afterBallBounce = true;
	private float _shootDistance = 27.5f;

	private bool _shootPerm = true;
	private bool _rePosControl = true;
	public static bool _shootAction = false;
	public Transform _ballShadowObj;
	public Transform _kickerShadowObj;
	public Transform _kickerObj;

	void Start ()
	{
		rePosition ();
	}

	void ShootDelayTime ()
	{
		_shootFree = true;
		soundManager.kickSoundAct = true;
		_gKAnimX = _GoalKeeperTest.transform.position.x;
		_gKAnimY = _GoalKeeperTest.transform.position.y;
	}

	void Update ()
	{
		Shadows ();
		cameraMove ();
		Shoot ();
		// Releases in the menu, and the one that picks a mode, only run the placement, so in wall
		// mode the wall stands before the first kick. Later swipes aim, and they are ignored until
		// FlickSoccerController.start is set.
		if (Input.GetMouseButtonUp (0) && _rePosLock)
		{
			rePosition ();
			_rePosLock = FlickSoccerController.level == null;
		} 
		else if (!_rePosLock && _shootPerm && FlickSoccerController.start)
		{
			if (Input.GetMouseButtonDown (0))
			{
				_pos1 = Input.mousePosition;
			} 
			else if (Input.GetMouseButton (0) && FlickSoccerController.start)
			{
				// Running mean: a mean of 100 over 2 samples plus a new 130 gives (130 + 200) / 3
				// = 110.
				_pos2 = (new Vector2(Input.mousePosition.x, Input.mousePosition.y) + _pos2 * _curveComp) / (_curveComp + 1);
				_curveComp++;

			} 
			else if (Input.GetMouseButtonUp (0) && FlickSoccerController.start)
			{
				_pos3 = Input.mousePosition;
				// A release on the frame after the press leaves no held sample, and the swipe
				// counts as straight.
				if (_curveComp == 0) _pos2 = _pos3;
				Vector2 _first2LastDirection = _pos3 - _pos1;
				Vector2 _pos2Direction = _pos2 - _pos1;
				float _curveAngle = Vector2.Angle(_first2LastDirection, _pos2Direction) * Mathf.PI / 180;
				// The sine of the angle times the distance to the mean is how far the path bowed
				// off the straight line; it is taken as a share of screen width times 48 and
				// clamped to ±8.
				_curveDist = Mathf.Clamp(Mathf.Sin(_curveAngle) * Vector2.Distance(_pos1, _pos2) / Screen.width * 240 / 5, -8f, 8f);
				// An upward swipe bowing to the right gives a negative cross z, so _curveDist
				// becomes negative.
				if(Vector3.Cross(_first2LastDirection, _pos2Direction).z < 0)
				{
					_curveDist = -_curveDist;
				}

				// A quarter-screen drag gives 0.25 × 1.3 / 25 × 278 ≈ 3.61. For spot angles 3π/4
				// to 5π/4 the sine lies between about 0.71 and 1, which widens side aims.
				// _shootDistance still holds the previous swipe's value (27.5 at first), so a
				// central spot gives 3.61 × 1.1 ≈ 3.98.
				_shootBalance = Mathf.Clamp((_pos3.x - _pos1.x) * 1.3f / 25 / Screen.width * 278, -6f, 6f) / Mathf.Sin(_freeKickAngle - Mathf.PI / 2) * _shootDistance / 25;

				// Half a screen up gives 40 + 50 = 90.
				_shootPower = Mathf.Clamp(40 + (_pos3.y - _pos1.y) / Screen.height * 100, 40, 110);
				_curveComp = 0;
				_pos2 = Vector3.zero;

				_finalGoalPos = new Vector3(_goalObj.transform.position.x + _shootBalance, _goalObj.transform.position.y, _goalObj.transform.position.z);

				_shootDistance = Vector3.Distance (_finalGoalPos, _freekickPosObj.transform.position);
				_shootVector = (_finalGoalPos - _freekickPosObj.transform.position) / _shootDistance;

				// The launch aims at this shifted point, and the curl force then bends the ball
				// back toward the first aim.
				_finalGoalPos2 = new Vector3(_finalGoalPos.x - _curveDist * 700 / Screen.width, _finalGoalPos.y, _finalGoalPos.z);

				_shootDistance2 = Vector3.Distance (_finalGoalPos2, _freekickPosObj.transform.position);
				_shootVector2 = (_finalGoalPos2 - _freekickPosObj.transform.position) / _shootDistance2;

				_shootDistanceF = _shootDistance * Mathf.Cos(Vector3.Angle(_shootVector, _shootVector2) * Mathf.PI / 180);

				// This is the part of the first aim that lies off the launch line, pointing toward
				// that aim. With _curveDist at 0 the two aims match and this has zero length;
				// Shoot does not apply it then.
				_shootCurveVector = (_shootVector * _shootDistance - _shootVector2 * _shootDistanceF);
				_shootCurveVector /= _shootCurveVector.magnitude;

				// The height maps a lift of 40 to 0.1 and a lift of 110 to 3.6.
				_GoalKeeperTest.transform.position = new Vector3(_shootBalance, 0.1f + (_shootPower - 40) * 3.5f / 70, 45f);
				_GoalKeeperTest.transform.rotation = Quaternion.identity;
				_camPos = new Vector3 (_GoalKeeperTest.transform.position.x, 12f, _GoalKeeperTest.transform.position.z);

				// Lift is at least 40, so only the upward drag, compared with one hundredth of the
				// screen height in integer division, decides the kick.
				if (_shootPower > 0 && _pos3.y - _pos1.y > Screen.height / 100)
				{
					_shootAction = true;
				} 
				else
				{
					_shootAction = false;
				}

				// _rePosControl is false only after a placement, so each placement allows one
				// kick, and no swipe is read until the next placement.
				if (_shootAction && !_rePosControl)
				{
					_rePosControl = true;
					_shootPerm = false;
					_kickFree = true;
					Invoke("ShootDelayTime", 1.1f);
				}
			}
		}
	}

	void cameraMove()
	{
		if (_camMove)
		{
			// Closes 0.15 × deltaTime of the remaining gap each frame, so the camera eases in.
			_mainCamera.transform.position = Vector3.Lerp (_mainCamera.transform.position, _camPos, Time.deltaTime * 0.15f);
			// The target pitch is 15 degrees plus the depression angle to the marker, taken from
			// acos of horizontal over full distance; the current yaw is kept.
			_mainCamera.transform.rotation = Quaternion.Slerp(_mainCamera.transform.rotation, 
				                                                  Quaternion.Euler (new Vector3 (15f + Mathf.Rad2Deg * Mathf.Acos (Vector2.Distance (new Vector2 (_mainCamera.transform.position.x, _mainCamera.transform.position.z), new Vector2 (_GoalKeeperTest.transform.position.x, _GoalKeeperTest.transform.position.z)) / Vector3.Distance (_mainCamera.transform.position, _GoalKeeperTest.transform.position)), _mainCamera.transform.localEulerAngles.y, 0)),
				                                                  Time.deltaTime * 0.5f);
		}
	}

	void rePosition ()
	{
		if (_rePosControl)
		{
			// The integer overload excludes 30, so the range is a whole number from 25 to 29.
			_freeKickRange = Random.Range (25, 30); 
			// The angle runs from +z toward +x. π puts the spot straight out along -z from the
			// goal, and the limits swing it 45 degrees to either side.
			_freeKickAngle = Random.Range (Mathf.PI * 3 / 4, Mathf.PI * 5 / 4); 
			_freekickPosObj.position = new Vector3 (
				_freeKickRange * Mathf.Sin (_freeKickAngle) + _goalObj.transform.position.x, 
				0.135f, 
				_freeKickRange * Mathf.Cos (_freeKickAngle) + _goalObj.transform.position.z
			);
			_freekickPosObj.rotation = Quaternion.LookRotation (_goalObj.position - _freekickPosObj.position);
			
			_mainCamera.transform.position = new Vector3 (
				(_freeKickRange + 7) * Mathf.Sin (_freeKickAngle) + _goalObj.transform.position.x, 
				2f, 
				(_freeKickRange + 7) * Mathf.Cos (_freeKickAngle) + _goalObj.transform.position.z
			);
			// The factor is -7.5 to -7.1, so this first target lies past the goal; a kick replaces
			// it with a point above the marker.
			_camPos = new Vector3 (
				(_freeKickRange * 0.1f - 10) * Mathf.Sin (_freeKickAngle) + _goalObj.transform.position.x, 
				11f, 
				(_freeKickRange * 0.1f - 10) * Mathf.Cos (_freeKickAngle) + _goalObj.transform.position.z);
			_mainCamera.transform.rotation = Quaternion.LookRotation (_goalObj.position - _freekickPosObj.position);
			_ball.rigidbody.velocity =  Vector3.zero;
			_ball.transform.position = _freekickPosObj.position;
			_ball.GetComponent<Rigidbody>().isKinematic = true;
			_ballMesh.Rotate(Vector3.zero);
			_ballMesh.transform.rotation = Quaternion.identity;
			_ballRotate = false;
			_afterBallBounce = true;
		
			_shootPerm = true;
			// Allows one kick per placement; later calls skip this block until a kick sets the
			// flag again.
			_rePosControl = false;
			_camMove = false;
		}
		if(FlickSoccerController.level == "wall")
		{
			Vector3 barajDirection;
			float barajCoefficient;
			// Under π the spot is on the +x side, so the wall offset runs toward -x.
			if(_freeKickAngle < Mathf.PI)
			{
				barajDirection = new Vector3(3.65f, 0, 45f);
				barajCoefficient = -1;
			}
			else
			{
				barajDirection = new Vector3(-3.65f, 0, 45f);
				barajCoefficient = 1;
			}
			float _gkTopKOpenAngle = Mathf.Atan((barajDirection.z - _freekickPosObj.position.z)/Mathf.Abs(barajDirection.x - _freekickPosObj.position.x)) * 180 / Mathf.PI;
			float barajTopOpenAngle = 1.5f;
			// atan(0.75 / 9.15) ≈ 4.69 degrees is half of a 1.5-unit opening; the wall line is
			// turned that much off the line to the reference point.
			float barajTopCOpenAngle = Mathf.Atan((barajTopOpenAngle / 2)/barajUzaklik) * 180 / Mathf.PI;
			float _barajGkTopKAngle = ((_gkTopKOpenAngle - barajTopCOpenAngle) * Mathf.PI) / 180;
			float _barajGkTopKDist = 9.15f / (Mathf.Cos(barajTopCOpenAngle * Mathf.PI / 180));
			// The z offset is forced positive, so the wall always stands on the +z side of the
			// spot.
			barajDirection = new Vector3(_freekickPosObj.position.x + _barajGkTopKDist * Mathf.Cos(_barajGkTopKAngle) * barajCoefficient, 0, _freekickPosObj.position.z + Mathf.Abs(_barajGkTopKDist * Mathf.Sin(_barajGkTopKAngle)));
			Baraj.gameObject.transform.position = barajDirection;
			Baraj.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, _freeKickAngle * 180 / Mathf.PI, 0));
		}
	}

	void Shoot()
	{
		if(_shootFree)
		{
			_ballRotate = true;
			_ball.GetComponent<Rigidbody>().isKinematic = false;
			// With _shootDistanceF at 25 the horizontal force is 500 × 0.77 = 385 along the curl
			// aim, and a lift of 90 gives 69.3 upward.
			_ball.rigidbody.AddForce (new Vector3 (_shootVector2.x * 500 * _shootSpeed * _shootDistanceF / 25, _shootPower * _shootSpeed,
			                                       _shootVector2.z * 500 * _shootSpeed * _shootDistanceF / 25));
			_camMove = true;
			_rePosPerm2 = true;
			_shootFree = false;
			_rePosLock = false;
			_shootPerm = false;
		}

		// Once the ball reaches z 44, the branch below clears _afterBallBounce, and curl stays off
		// until rePosition sets it again.
		if(_ball.transform.position.z < 44f && _afterBallBounce && _ballRotate)
		{
			if(_curveDist < 0)
			{
				// Both branches push along _shootCurveVector with |_curveDist|. The side comes
				// from the moved aim point. The push is scaled by the frame's share of a physics
				// step, so the curl is the same at any frame rate. The spin follows the curl's side.
				_ball.rigidbody.AddForce(
					-1 *_shootCurveVector * (_curveDist * 6.2f * _shootSpeed / 5) * (25 / _shootDistanceF) * Time.deltaTime / Time.fixedDeltaTime
				);
				_ballMesh.Rotate (Vector3.up * _curveDist * 1111, Space.World);
			}
			else
			{
				if(_curveDist != 0)
				{
					_ball.rigidbody.AddForce(
						(_shootCurveVector * (_curveDist * 6.2f * _shootSpeed / 5) * (25 / _shootDistanceF)) * Time.deltaTime / Time.fixedDeltaTime
					);
				}
				_ballMesh.Rotate (Vector3.up * _curveDist * 1111, Space.World);
			}
			_rePosPerm = true;
		}
		else if(_rePosPerm)
		{
			_afterBallBounce = false;
			_rePosPerm = false;
		}

		if(_rePosPerm2)
		{
			Invoke("rePosition", 2.55f);
			_rePosPerm2 = false;
		}
	}

	void Shadows()
	{
		_ballShadowObj.transform.position = new Vector3 (_ball.transform.position.x, 0.01f, _ball.transform.position.z);
		_kickerShadowObj.transform.position = new Vector3 (_kickerObj.transform.position.x, 0.01f, _kickerObj.transform.position.z);
	}
}
