/*
 * Each test builds a Game, drives the title screen with input tokens through play, and checks the
 * result with text, shown and the title's dialog objects. The tokens are direction or button
 * names, "key:" for a key press, "click:" for a path, "type:" for text typed into a field and
 * "paste=" for clipboard text. The tests cover the scenario picker, the key configuration dialog,
 * the licence key dialog, and when clicks take effect.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void boot_shows_the_first_scenario()
    {
        Game g = new Game(0);
        Assert.Equal("見習い鍛冶", g.text("Canvas/Title/Resume/Title"));
        Assert.Equal("町の鍛冶屋で修業した若者。", g.text("Canvas/Title/Resume/Outline"));
        Assert.Equal("HP+20", g.text("Canvas/Title/Resume/Bonus"));
        Assert.Equal("\uF006\uF006\uF006", g.text("Canvas/Title/Resume/Difficulty"));
        // The pager shows the one-based page over four scenarios, so a new game starts on page 1.
        Assert.Equal("(1/4)", g.text("Canvas/Title/Resume/Pager/Page"));
        // After twenty frames the host's screen dump holds one "path: text" line for the scenario
        // title.
        g.host.frames(20);
        Assert.Contains("Canvas/Title/Resume/Title: 見習い鍛冶", g.host.screen());
    }

    [Fact]
    public void the_picker_wraps_and_ok_starts_the_game_in_town()
    {
        Game g = new Game().play("RIGHT");
        Assert.Equal("(2/4)", g.text("Canvas/Title/Resume/Pager/Page"));
        Assert.Equal("元兵士", g.text("Canvas/Title/Resume/Title"));
        // Two LEFTs from page 2 go to page 1 and then wrap to page 4.
        g.play("LEFT", "LEFT");
        Assert.Equal("(4/4)", g.text("Canvas/Title/Resume/Pager/Page"));
        // OK closes the title and opens the town, and the chosen resume is the scenario that was
        // on page 4.
        g.play("OK");
        Assert.False(g.shown("Canvas/Title"));
        Assert.True(g.shown("Canvas/Town"));
        Assert.Equal("放浪者", g.ibbrave.resume.name());
    }

    [Fact]
    public void key_config_rebinds_refuses_swaps_and_writes_on_return()
    {
        Game g = new Game().play("MISC");
        CUIIBKeyConfig kc = g.sm.uititle.keyconfig;
        Assert.True(g.shown("Canvas/Title/KeyConfig/LEFT/Input"));
        // Binding J to LEFT moves the selection on to DOWN.
        g.play("key:J");
        Assert.Equal("J", g.text("Canvas/Title/KeyConfig/LEFT/Input"));
        Assert.Equal("DOWN", kc.selected_configkey());
        // J is bound above: refused; Z is bound below (OK): swapped
        g.play("key:J");
        // The refused press leaves DOWN bound to DownArrow.
        Assert.Equal("DownArrow", g.text("Canvas/Title/KeyConfig/DOWN/Input"));
        g.play("key:Z");
        Assert.Equal("Z", g.text("Canvas/Title/KeyConfig/DOWN/Input"));
        Assert.Equal("DownArrow", g.text("Canvas/Title/KeyConfig/OK/Input"));
        // Bindings stay in the dialog until Return is confirmed, so KeyInput still maps LEFT to
        // LeftArrow.
        Assert.Equal(KeyCode.LeftArrow, KeyInput.get_config_keycode("LEFT"));

        g.play("click:Canvas/Title/KeyConfig/Return", "OK");
        Assert.Equal(EVisibleState.Hide, kc.visible_state());
        Assert.Equal(KeyCode.J, KeyInput.get_config_keycode("LEFT"));
        Assert.Equal(KeyCode.DownArrow, KeyInput.get_config_keycode("OK"));
        // J now acts as LEFT, so the picker wraps from page 1 to page 4.
        g.play("key:J");
        Assert.Equal("(4/4)", g.text("Canvas/Title/Resume/Pager/Page"));
    }

    [Fact]
    public void licence_keys_are_refused_and_bad_pastes_ignored()
    {
        Game g = new Game().play("OBLIQUE");
        string path = "Canvas/Title/Licensekey/";
        Assert.Equal("ライセンスキーを入力してください。", g.text(path + "ExplainText"));
        // Five typed groups fill the key, and it is refused with the check-the-key message.
        for (int i = 1; i <= 5; i++) g.play("type:" + path + "key" + i + "text=ABCD" + i);
        Assert.Equal("キーを確かめてください。", g.text(path + "ExplainText"));

        // A paste that doesn't fill the five groups is ignored, so the key still starts with
        // ABCD1.
        g.play("paste=XYZ", "RIGHT", "OK");
        Assert.Equal("ABCD1", g.sm.uititle.licensekey.get_licensekey().Substring(0, 5));
        g.play("paste=AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", "OK");
        Assert.Equal("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", g.sm.uititle.licensekey.get_licensekey());
        Assert.Equal("キーを確かめてください。", g.text(path + "ExplainText"));
        g.play("CANCEL");
        Assert.Equal(EVisibleState.Hide, g.sm.uititle.licensekey.visible_state());
    }

    [Fact]
    public void clicks_wait_for_the_event_system()
    {
        // A click sent before any frame has run doesn't reach the button, so the selection stays
        // on LEFT.
        Game g = new Game(0).play("MISC", "click:Canvas/Title/KeyConfig/UP");
        Assert.Equal("LEFT", g.sm.uititle.keyconfig.selected_configkey());
        g.host.frames(10);
        g.play("click:Canvas/Title/KeyConfig/UP");
        Assert.Equal("UP", g.sm.uititle.keyconfig.selected_configkey());
    }
}
