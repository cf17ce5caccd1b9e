/*
 * Builds each garage or menu script on objects made in the test and checks it alone: the pop-up
 * timer, money saved in PlayerPrefs, buying, painting, preference buttons, restored quality, level
 * buttons, Activable with ScriptGUI, and the orbiting menu camera. Tests set PlayerPrefs first as
 * the saved state. They then drive the scripts with Engine.Frame or Engine.Run, or call their
 * methods directly, passing null where a click takes no event data.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest {

	[Fact]
	public void PopUpHidesItselfAndItsTimerRestartsAtEachEnable() {
		GameObject popup = new GameObject("niceshift");
		// The object is inactive when AutoDisable is added, so it is first woken by
		// SetActive(true). The second pass shows that a pop-up shown again gets its full second of
		// sure = 1: still up at 0.9 s and gone by 1.1 s.
		popup.SetActive(false);
		popup.AddComponent<AutoDisable>().sure = 1;
		for (int i = 0; i < 2; i++) {
			popup.SetActive(true);
			Engine.Run(.9f);
			Assert.True(popup.activeSelf);
			Engine.Run(.2f);
			Assert.False(popup.activeSelf);
		}
	}

	static Money MoneyLabel(bool preload) {
		Text label = Make<Text>("money");
		Money money = label.gameObject.AddComponent<Money>();
		money.preload = preload;
		// One frame, so the new Money's Start runs before the caller reads it.
		Engine.Frame(.02f);
		return money;
	}

	[Fact]
	public void PreloadedMoneyShowsChangesAndSavesThem() {
		PlayerPrefs.SetInt("money", 100);
		Money money = MoneyLabel(true);
		Text label = money.GetComponent<Text>();
		Assert.Equal("$100", label.text);
		// 100 + 50 − 30 = 120, shown on the label and saved.
		Money.AddMoney(50);
		Money.RemMoney(30);
		Assert.Equal("$120", label.text);
		Assert.Equal(120, PlayerPrefs.GetInt("money"));
		Engine.Menu(money, "Parayı Maxla");
		Assert.Equal(9999999, PlayerPrefs.GetInt("money"));
		// Parayı Minle clears more than money: a quality key set just before reads back as the
		// empty default.
		PlayerPrefs.SetString("quality", "high");
		Engine.Menu(money, "Parayı Minle");
		Assert.Equal("", PlayerPrefs.GetString("quality"));
	}

	[Fact]
	public void EarningsAddToTheSavedTotalWhichIsReadWithNoInstance() {
		PlayerPrefs.SetInt("money", 100);
		Assert.Equal(100, Money.GetMoney());
		Money money = MoneyLabel(false);
		Money.AddMoney(50);
		Money.AddMoney(20);
		Assert.Equal(170, PlayerPrefs.GetInt("money"));
		// Without preload the instance's own field stays 0, while the saved total goes 100 + 50 +
		// 20 = 170.
		Assert.Equal(0, money.money);
		Assert.Equal(170, Money.GetMoney());
	}

	static Vehicle ForSale(int saved, int price) {
		PlayerPrefs.SetInt("money", saved);
		MoneyLabel(true);
		Vehicle truck = Make<Vehicle>();
		truck.name = "truck";
		truck.price = price;
		return truck;
	}

	[Fact]
	public void BuyingChargesOnceAndSavesUnderTheItemName() {
		Vehicle truck = ForSale(500, 300);
		Assert.True(truck.Buy());
		// A second Buy still returns true but charges nothing: 500 − 300 = 200.
		Assert.True(truck.Buy());
		Assert.Equal(200, Money.GetMoney());
		Assert.Equal(1, PlayerPrefs.GetInt("truck"));
	}

	[Fact]
	public void BuyingWithoutEnoughMoneyChargesNothing() {
		Vehicle truck = ForSale(100, 300);
		Assert.False(truck.Buy());
		Assert.Equal(100, Money.GetMoney());
		Assert.False(truck.bought);
	}

	[Fact]
	public void PaintClickGivesTheSwatchColourToEveryCarPaint() {
		Renderer[] bodies = { Make<Renderer>("body"), Make<Renderer>("body") };
		foreach (Renderer body in bodies) body.gameObject.AddComponent<CarPaint>();
		Image swatch = Make<Image>("swatch");
		swatch.color = Color.red;
		swatch.gameObject.AddComponent<PaintButton>().OnPointerClick(null);
		Assert.All(bodies, body => Assert.Equal(Color.red, body.material.color));
	}

	static PrefButton Setting(string preference, PrefButton.Type type) {
		PrefButton button = Make<PrefButton>(preference);
		// The label is a child, where GetComponentInChildren<Text> finds it.
		Make<Text>("label").transform.parent = button.transform;
		button.preferenceName = preference;
		button.type = type;
		return button;
	}

	static Color ClickAndLabel(PrefButton button) {
		Engine.Frame(.02f);
		Color before = button.GetComponentInChildren<Text>().color;
		button.OnPointerClick(null);
		Engine.Frame(.02f);
		Assert.Equal(Color.red, before);
		return button.GetComponentInChildren<Text>().color;
	}

	[Fact]
	public void StringSettingIsSavedAndItsLabelTurnsGreen() {
		PrefButton button = Setting("graphics", PrefButton.Type.xstring);
		button.svalue = "high";
		Assert.Equal(Color.green, ClickAndLabel(button));
		Assert.Equal("high", PlayerPrefs.GetString("graphics"));
	}

	[Fact]
	public void BoolSettingIsSavedAsOneAndItsLabelTurnsGreen() {
		PrefButton button = Setting("sound", PrefButton.Type.xbool);
		button.bvalue = true;
		Assert.Equal(Color.green, ClickAndLabel(button));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void IntSettingIsSavedWithNoLabelColour() {
		PrefButton button = Setting("quality", PrefButton.Type.xint);
		button.ivalue = 3;
		button.OnPointerClick(null);
		Engine.Frame(.02f);
		Assert.Equal(3, PlayerPrefs.GetInt("quality"));
		// new Color() is all zeros, the label's untouched starting colour.
		Assert.Equal(new Color(), button.GetComponentInChildren<Text>().color);
	}

	[Fact]
	public void SavedQualityIsRestoredElseTheCurrentKept() {
		QualitySettings.SetQualityLevel(3);
		Make<RestoreQuality>();
		Engine.Frame(.02f);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		// With no saved quality the first RestoreQuality kept level 3; once 1 is saved, a new one
		// applies it.
		PlayerPrefs.SetInt("quality", 1);
		Make<RestoreQuality>();
		Engine.Frame(.02f);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void LevelButtonFillsWhatItHasAndSkipsWhatIsMissing() {
		LevelButton button = Make<LevelButton>();
		button.levelText = Make<Text>();
		// No levelImage is set yet, and SetImage is expected to skip it without failing.
		button.SetImage(new Sprite());
		button.SetText("Level 2");
		Assert.Equal("Level 2", button.levelText.text);
		button.levelImage = Make<Image>();
		Sprite picture = new Sprite();
		button.SetImage(picture);
		Assert.Same(picture, button.levelImage.sprite);
	}

	[Fact]
	public void ActivableRefreshesItsControlsAndKeepsItsCamera() {
		Activable part = Make<Activable>("part");
		ScriptGUI gui = Make<ScriptGUI>("gui");
		gui.activable = part;
		GameObject control = new GameObject("control");
		control.transform.parent = gui.transform;
		part.SetActive(false);
		Assert.False(control.activeSelf);
		part.SetActive(true);
		Assert.True(control.activeSelf);

		Camera camera = Make<Camera>("camera");
		camera.gameObject.AddComponent<Activable>().type = 166;
		camera.transform.parent = part.transform;
		camera.gameObject.SetActive(false);
		Assert.Same(camera, part.cam);
		camera.transform.parent = null;
		Assert.Same(camera, part.cam);
	}

	[Fact]
	public void MenuCameraCirclesTheOriginAtTenDegreesASecond() {
		Transform orbit = Make<RotateAround>().transform;
		// At 10 degrees a second, 9 s is 90 degrees about the vertical through the origin, taking
		// (0, 2, 10) to (10, 2, 0).
		orbit.position = new Vector3(0, 2, 10);
		Engine.Run(9);
		Assert.Equal(10, orbit.position.x, 1);
		Assert.Equal(2, orbit.position.y, 1);
		Assert.Equal(0, orbit.position.z, 1);
	}
}
