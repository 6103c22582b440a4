/*
 * Checks the start-up state, UI scaling by screen size, and how SPSpriteInfo picks a name and a
 * comparison size and sorts.
 */
using System.Collections.Generic;
using SimpleSpritePacker;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartShowsHomeWithTheLanguageFileTexts()
	{
		Assert.Equal(new[] { "MenuHome" }, System.Array.FindAll(Scene.menus, Shown));
		Assert.Equal("PLAY", Text("txtButtonPlay_Home"));
		Assert.Equal("Theme", Text("txtButtonTheme_Home"));
		Assert.Equal("100", Text("txtBuyCoin1_Store"));
		// The largest pack is shown with a thousands separator, while the controller keeps it as
		// the number 2500.
		Assert.Equal("2,500", Text("txtBuyCoin4_Store"));
		Assert.Equal(2500f, LanguageController.languageController.tempBuyCoin4_Store);
		Assert.True(Shown("chooseEnglish"));
		Assert.False(Shown("chooseGerman"));
		// English is the chosen language, so its marker is shown and its button cannot be pressed.
		Assert.False(Scene.Find("btnLangEnglish").GetComponent<Button>().interactable);
	}

	[Theory]
	[InlineData(768, 1024, 0.75f)]
	[InlineData(640, 1024, 0.9f)]
	[InlineData(600, 1000, 0.95f)]
	[InlineData(720, 1280, 1f)]
	public void UIManagerScalesByTheScreensRatio(int width, int height, float scale)
	{
		Scene.Build(width, height);
		Assert.Equal(scale, Scene.Find("MenuHome_WrapButtonCenter").transform.localScale.x);
		Assert.Equal(scale, Scene.Find("MenuSetting_bgGreen").transform.localScale.y);
	}

	[Fact]
	public void SpriteInfoNamesSizesAndSortsByName()
	{
		Sprite target = new Sprite { name = "b", rect = new Rect(0, 0, 8, 4) };
		SPSpriteInfo fromSource = new SPSpriteInfo { source = new Texture2D(16, 32) { name = "c" }, targetSprite = target };
		SPSpriteInfo fromTarget = new SPSpriteInfo { targetSprite = new Sprite { name = "a", rect = new Rect(0, 0, 8, 4) } };
		SPSpriteInfo empty = new SPSpriteInfo();
		SPSpriteInfo sourceOnly = new SPSpriteInfo { source = new Texture2D(2, 2) { name = "d" } };

		// The name comes from targetSprite when set, else from the source texture, else it is
		// empty.
		Assert.Equal("b", fromSource.name);
		Assert.Equal("d", sourceOnly.name);
		Assert.Equal(string.Empty, empty.name);
		// The comparison size comes from the source texture (16×32 gives y 32) when there is one,
		// else from the sprite rect.
		Assert.Equal(32f, fromSource.sizeForComparison.y);
		Assert.Equal(8f, fromTarget.sizeForComparison.x);
		List<SPSpriteInfo> list = new List<SPSpriteInfo> { sourceOnly, fromSource, empty, fromTarget };
		// Sorting is by name, with the empty name first.
		list.Sort();
		Assert.Equal(new[] { "", "a", "b", "d" }, list.ConvertAll(info => info.name));
	}
}
