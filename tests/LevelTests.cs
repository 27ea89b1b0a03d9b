using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class LevelTests : SceneTest {

	static GameObject Door()
	{
		GameObject door = new GameObject("Door");
		door.AddComponent<OpenDoor>().finalYScale = 1;
		return door;
	}

	static TouchableButton Button(GameObject door)
	{
		TouchableButton button = new GameObject("Button").AddComponent<TouchableButton>();
		button.gameObject.tag = "OnlyOneButton";
		button.doors = new[] { door };
		return button;
	}

	[Fact]
	public void SpinnerEasesToStopAtHalfTurnAndSpinsUpAgain()
	{
		AlwaysSpin spinner = new GameObject("Spinner").AddComponent<AlwaysSpin>();
		spinner.animationTime = 2;
		spinner.transform.eulerAngles = new Vector3(0, 0, 250);
		spinner.stopSpin = true;
		Run(3);
		Assert.Equal(0, spinner.speed);
		Assert.InRange(spinner.transform.eulerAngles.z, 179, 181);

		spinner.startSpin = true;
		Run(2.5f);
		Assert.Equal(spinner.startSpeed, spinner.speed);
	}

	[Fact]
	public void PlatformBouncesBetweenBounds()
	{
		BounceHorizontal platform = new GameObject("Platform").AddComponent<BounceHorizontal>();
		Run(1.2f);
		Assert.False(platform.goingLeft);
		Assert.InRange(platform.transform.localPosition.x, -4.5f, -3.5f);

		Run(2.2f);
		Assert.True(platform.goingLeft);
		Assert.InRange(platform.transform.localPosition.x, 2.5f, 3.5f);
	}

	[Fact]
	public void BodyFlipsGravityAndColourEveryFourSeconds()
	{
		GameObject body = new GameObject("Body");
		Rigidbody2D rigidbody = body.AddComponent<Rigidbody2D>();
		SpriteRenderer sprite = body.AddComponent<SpriteRenderer>();
		body.AddComponent<ChangeGravity>();
		Host.Frame(1f / 60);
		Assert.Equal(1, rigidbody.gravityScale);
		Assert.Equal(new Color(1, 0, 0), sprite.color);

		Run(4);
		Assert.Equal(-1, rigidbody.gravityScale);
		Assert.Equal(new Color(0, 0.75f, 1), sprite.color);

		Run(4);
		Assert.Equal(1, rigidbody.gravityScale);
	}

	[Fact]
	public void GateTurnsBallBlueOrRed()
	{
		BallTransformGravity gate = new GameObject("Gate").AddComponent<BallTransformGravity>();
		GameObject ball = new GameObject("TheBall");
		Animator animator = ball.AddComponent<Animator>();
		Collider2D collider = ball.AddComponent<Collider2D>();

		gate.toBlue = true;
		gate.gameObject.SendMessage("OnTriggerEnter2D", collider);
		Assert.Equal("ToBlueBall", animator.PlayedState);

		gate.toBlue = false;
		gate.gameObject.SendMessage("OnTriggerEnter2D", collider);
		Assert.Equal("ToRedBall", animator.PlayedState);
	}

	[Fact]
	public void DoorClosesToItsFinalHeight()
	{
		CloseDoor door = new GameObject("Door").AddComponent<CloseDoor>();
		door.finalYScale = 3;
		door.transform.localScale = new Vector3(2, 0, 1);

		door.CloseTheDoor();
		Run(1.1f);

		Assert.Equal(new Vector3(2, 3, 1), door.transform.localScale);
	}

	[Fact]
	public void HoldingButtonOpensItsDoorsAndLettingGoClosesThem()
	{
		GameObject door = Door();
		TouchableButton button = Button(door);

		button.OnPointerDown(new PointerEventData());
		Run(1.1f);
		Assert.Equal(0, door.transform.localScale.y);

		button.OnPointerUp(new PointerEventData());
		Run(1.1f);
		Assert.Equal(1, door.transform.localScale.y);
	}

	[Fact]
	public void PressingSecondButtonClosesDoorsOfTheHeldOne()
	{
		GameObject firstDoor = Door();
		GameObject secondDoor = Door();
		TouchableButton first = Button(firstDoor);
		TouchableButton second = Button(secondDoor);
		first.OnPointerDown(new PointerEventData());
		Run(1.1f);

		second.OnPointerDown(new PointerEventData());
		Run(1.1f);

		Assert.Equal(1, firstDoor.transform.localScale.y);
		Assert.Equal(0, secondDoor.transform.localScale.y);
	}

	static GoUpAndDown Elevator(string ballTag)
	{
		GoUpAndDown elevator = new GameObject("Elevator").AddComponent<GoUpAndDown>();
		elevator.enabled = false;
		TurnOfElevator trigger = new GameObject("Trigger").AddComponent<TurnOfElevator>();
		trigger.elevator = elevator.gameObject;
		GameObject ball = new GameObject("TheBall");
		ball.tag = ballTag;
		trigger.gameObject.SendMessage("OnTriggerEnter2D", ball.AddComponent<Collider2D>());
		return elevator;
	}

	[Fact]
	public void BallReachingTriggerSetsElevatorGoingUpAndDown()
	{
		GoUpAndDown elevator = Elevator("Ball");
		Run(1.2f);

		Assert.False(elevator.goingUp);
		Assert.InRange(elevator.transform.localPosition.y, 3.5f, 4.5f);
	}

	[Fact]
	public void ElevatorIgnoresWhatIsNotTheBall()
	{
		GoUpAndDown elevator = Elevator("Untagged");
		Run(1.2f);

		Assert.False(elevator.enabled);
		Assert.Equal(0, elevator.transform.localPosition.y);
	}

	[Fact]
	public void BodyFallsOnceShapeIsDrawn()
	{
		GameObject body = new GameObject("Body");
		Rigidbody2D rigidbody = body.AddComponent<Rigidbody2D>();
		rigidbody.isKinematic = true;
		body.AddComponent<WaitToDrop>();
		Host.Frame(1f / 60);
		Assert.True(rigidbody.isKinematic);

		new GameObject("Scribble").tag = "DynamicScribble";
		Host.Frame(1f / 60);

		Assert.False(rigidbody.isKinematic);
	}
}
