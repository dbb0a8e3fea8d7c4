using UnityEngine;
using Xunit;

// The tests share the stand-in's static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	// Runs frames of 0.02 s until Time.time reaches t.
	static void RunTo (float t) {
		while (Time.time < t - 0.001f)
			Engine.Step(0.02f);
	}

	[Fact]
	public void TrainGainsAccelerationPerSecondUpToTopSpeed () {
		Program.BuildScene();
		Train train = GameObject.Find("Train").GetComponent(typeof(Train)) as Train;
		train.topSpeed = 5;
		RunTo(1);
		Assert.Equal(3, Train.GetSpeed(), 3);
		RunTo(3);
		Assert.Equal(5, Train.GetSpeed(), 3);
	}
}
