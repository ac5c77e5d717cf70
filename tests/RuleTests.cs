/*
 * Checks the edge cases that the job tests rely on: buying at an exactly affordable price, the
 * free first car, shooting with no ammo left, each steering choice, and when animals may not
 * spawn. It also checks when the car brakes rather than drives. Each test starts from a fresh
 * level and moves the game into the needed state through the base helpers.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on, beyond each job's own test.
public class RuleTests : LevelTest {
    [Fact]
    public void GarageCarZeroIsFreeAndTheBuyWindowOpensAtAnEqualPrice() {
        Click("Right");
        SelectCarManager car = GameObject.Find("CarPanel1").GetComponent<SelectCarManager>();
        // One coin short of the price opens the no-money window, and the Buy check passes once the
        // price equals the balance.
        car._priceCar = MoneyController._money + 1;
        Click("Buy");
        Assert.True(Shown("NoMoneyWindow") && !Shown("BuyWindow"));
        car._priceCar = MoneyController._money;
        Click("Buy");
        Assert.True(Shown("BuyWindow"));
        Click("Left");
        PlayerPrefs.SetInt("carsGarage0", 0);
        // Car 0 can be selected even when its ownership pref is 0.
        Click("Select");
        Assert.True(Shown("MainMenu"));
        Assert.Same(Obj("Car0"), Gm._car);
    }

    [Fact]
    public void AShotEmptiesTheReserveThenNoShotAtZeroAmmo() {
        PlayOnFoot();
        Gm._countCatridge = 1;
        Gm._countAllCollar = 0;
        Click("Shoot");
        // With one round and no reserve, the shot leaves 0/0.
        Assert.Equal("0/0", Text("AmmoValue"));
        Click("Shoot");
        Assert.Equal(0, Gm._countCatridge);
        // A further shot does nothing, and the clip stays at 0 instead of going below it.
        Assert.Equal("0/0", Text("AmmoValue"));
    }

    [Fact]
    public void ControlIndexSetsSteeringAndTheHealthFlagRaisesHealth() {
        PlayerPrefs.SetInt("addHealthTrue", 1);
        Click("Select");
        Click("Start");
        // The saved health flag gives 125 health as soon as Start is pressed.
        Assert.Equal(125, Gm._healthPlayer);
        Click("ControlTilt");
        Click("Play");
        Assert.Equal("125", Text("HealthValue"));
        // Tilt turns on accelerometer steering.
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering && !RCC_Settings.Instance.useSteeringWheelForSteering);
        Obj("ControlSelect").SetActive(true);
        Click("ControlButtons");
        Click("Play");
        // Buttons turn off both the accelerometer and the wheel.
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
    }

    [Fact]
    public void NoSpawnNearThePlayerOrWhilePaused() {
        PlayOnFoot();
        Animals spawner = Get<Animals>();
        spawner._animals.Remove(Obj("Deer"));
        Obj("Player").transform.position = new Vector3(0, 0, 60);
        Run(5);
        // With the deer removed, the wolf does not spawn while the player stands at z = 60, and it
        // does not spawn while time is frozen.
        Assert.False(Obj("Wolf").activeSelf);
        Time.timeScale = 0;
        Obj("Player").transform.position = new Vector3(0, 0, -60);
        Run(5);
        Assert.False(Obj("Wolf").activeSelf);
        Time.timeScale = 1;
        Run(1.1f);
        // Once time runs again and the player has moved away, the wolf spawns after 1.1 seconds.
        Assert.True(Obj("Wolf").activeSelf);
    }

    [Fact]
    public void CarBrakesOverMaxSpeedAndBeforeReversing() {
        Play();
        CarController drive = Get<CarController>("Car0");
        Rigidbody body = Obj("Car0").GetComponent<Rigidbody>();
        body.velocity = new Vector3(0, 0, 250 / 3.6f);
        EngineHost.SetAxis("Vertical", 1);
        EngineHost.Frame();
        // At 250 km/h the car brakes with infinite torque and no motor torque, even at full
        // throttle.
        Assert.Equal(Mathf.Infinity, drive.back_left.brakeTorque);
        Assert.Equal(0, drive.back_left.motorTorque);
        body.velocity = new Vector3(0, 0, 100 / 3.6f);
        EngineHost.SetAxis("Horizontal", 1);
        EngineHost.Frame();
        Assert.True(drive.back_left.motorTorque < 0);
        // At 100 km/h it drives, and steering is reduced to 25 degrees.
        Near(25, drive.front_right.steerAngle);
        body.velocity = new Vector3(0, 0, 10);
        EngineHost.SetAxis("Vertical", -1);
        EngineHost.Frame();
        EngineHost.Frame();
        Assert.Equal(Mathf.Infinity, drive.back_left.brakeTorque);
        // Pulling back at 10 m/s brakes rather than reversing.
        Assert.Equal(0, drive.back_right.motorTorque);
        body.velocity = new Vector3(0, 0, 0.5f);
        EngineHost.Frame();
        Assert.Equal(0, drive.back_left.brakeTorque);
        // At 0.5 m/s the brake releases and positive torque reverses the car.
        Assert.True(drive.back_left.motorTorque > 0);
    }
}
