/*
 * Tests the small helpers one at a time outside a full game: key repeat, texture drawing, flashing
 * text, timed movement, sprite animation and the byte buffer and file helpers. The timed tests set
 * the stub's Time.timeSinceLevelLoad by hand and call the update methods directly, so results
 * depend only on the times the test picks.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlumbingTests
{
    [Fact]
    public void a_held_key_repeats_after_20_frames_every_5th()
    {
        CIBBraveGameManagerKeyRepeat kr = new CIBBraveGameManagerKeyRepeat();
        List<int> counted = new List<int>();
        for (int frame = 0; frame < 31; frame++)
        {
            // Both OK and UP must come back for a frame to count; held keys pass on the first
            // frame, then after 20 frames, then every 5th, giving frames 0, 20, 25 and 30 of 31.
            if (kr.get_validkeyflags(EInputKeyFlag.OK | EInputKeyFlag.UP) == (EInputKeyFlag.OK | EInputKeyFlag.UP)) counted.Add(frame);
            kr.OnUpdate();
        }
        Assert.Equal(new[] { 0, 20, 25, 30 }, counted);

        // A frame with nothing held resets the repeat, so OK passes again at once.
        kr.get_validkeyflags(EInputKeyFlag.NONE);
        kr.OnUpdate();
        Assert.Equal(EInputKeyFlag.OK, kr.get_validkeyflags(EInputKeyFlag.OK));
    }

    [Fact]
    public void rectangles_are_drawn_where_they_are_asked()
    {
        GameObject go = new GameObject("Tex");
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
        CDrawTexture2D tex = go.AddComponent<CDrawTexture2D>();
        // resize(32) gives a 32 by 32 canvas; fillrect fills x 10 to 14 and y 10 to 14, while rect
        // draws only the border of x 20 to 23 and y 2 to 4.
        tex.resize(32);
        Color red = new Color(1, 0, 0), blue = new Color(0, 0, 1);
        tex.fillrect(10, 10, 5, 5, red);
        tex.rect(20, 2, 4, 3, blue);
        // Points off the canvas, at x 40 and x -1, set no pixel and raise no error.
        tex.set_pixel(40, 3, red);
        tex.set_pixel(-1, 3, red);
        tex.apply();
        Texture2D t = sr.sprite.texture;
        for (int y = 0; y < 32; y++)
        {
            for (int x = 0; x < 32; x++)
            {
                bool fill = x >= 10 && x < 15 && y >= 10 && y < 15;
                bool edge = x >= 20 && x < 24 && y >= 2 && y < 5 && (x == 20 || x == 23 || y == 2 || y == 4);
                // Untouched pixels stay transparent black (0, 0, 0, 0).
                Assert.Equal(fill ? red : edge ? blue : new Color(0, 0, 0, 0), t.GetPixel(x, y));
            }
        }
    }

    static Text flashing(bool synchro)
    {
        GameObject go = new GameObject("Flash");
        Text text = go.AddComponent<Text>();
        go.AddComponent<CANFlashingText>().synchro = synchro;
        // Start is called by message, as the engine would, at the current timeSinceLevelLoad,
        // which a non-synchro text flashes from.
        go.SendMessage("Start");
        return text;
    }

    [Fact]
    public void synchro_texts_flash_together_and_others_from_their_start()
    {
        // a and b are synchro and started 0.3 s apart, yet share an alpha; d, started and updated
        // at 0.4, is fully shown, while c, 0.3 s into its flash, is not.
        Time.timeSinceLevelLoad = 0.1f;
        Text a = flashing(true), c = flashing(false);
        Time.timeSinceLevelLoad = 0.4f;
        Text b = flashing(true), d = flashing(false);
        foreach (Text t in new[] { a, b, c, d }) t.gameObject.SendMessage("Update");
        Assert.Equal(a.color.a, b.color.a);
        Assert.Equal(1f, d.color.a);
        Assert.NotEqual(1f, c.color.a, 3);
    }

    [Fact]
    public void an_object_moves_to_its_goal_in_the_approach_time()
    {
        GameObject go = new GameObject("Mover");
        CGameObjectMove mv = go.AddComponent<CGameObjectMove>();
        Time.timeSinceLevelLoad = 1f;
        Time.deltaTime = 0f;
        // Starting at t = 1 with an approach time of 0.5, it arrives at t = 1.5; at 1.25, halfway,
        // it stands at (2, -1), with the map y negated on screen, and y() reports 1 in map units.
        mv.moveto(4, 2, 0.5f);
        Time.timeSinceLevelLoad = 1.25f;
        mv.OnUpdate();
        Assert.Equal(2f, go.transform.position.x, 3);
        Assert.Equal(-1f, go.transform.position.y, 3);
        Assert.Equal(1f, mv.y(), 3);
        Assert.True(mv.on_the_move());
        // At 1.6, past the approach time, it rests exactly on (4, -2) and has stopped moving.
        Time.timeSinceLevelLoad = 1.6f;
        mv.OnUpdate();
        Assert.Equal(new Vector3(4, -2), go.transform.position);
        Assert.False(mv.on_the_move());
    }

    [Fact]
    public void an_animation_steps_one_sprite_a_keyframe_and_counts_loops()
    {
        GameObject go = new GameObject("Anim");
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
        CSpriteAnimation anim = go.AddComponent<CSpriteAnimation>();
        List<Sprite> sprites = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
        anim.init(6);
        anim.pushback_sprite(1, sprites);
        Time.timeSinceLevelLoad = 0f;
        anim.play(1);
        anim.OnUpdate();
        // 6 frames of 60 a second make a keyframe
        foreach (int expected in new[] { 1, 2, 0 })
        {
            // Each step adds a little over 0.1 s so it lands just past a keyframe, not on one;
            // three steps wrap back to sprite 0 and count one loop.
            Time.timeSinceLevelLoad += 0.1f + 0.001f;
            anim.OnUpdate();
            Assert.Equal(expected, anim.sprite_index());
            Assert.Same(sprites[expected], sr.sprite);
        }
        Assert.Equal(1, anim.loop_count());
    }

    [Fact]
    public void a_buffer_comes_back_from_its_file_and_missing_or_overrun_fail()
    {
        new Game(0);
        // The buffer holds one dg_pos and one int, and the test expects the dg_pos to fill the
        // first 8 bytes; a 4-byte push at 9 overruns and gives -1.
        UFILE.create_buffer(UFILE.size_of(new dg_pos()) + sizeof(int));
        Assert.Equal(0, UFILE.push_buffer(0, new dg_pos { x = 3, y = -7 }));
        Assert.Equal(0, UFILE.push_buffer(8, 42));
        Assert.Equal(-1, UFILE.push_buffer(9, 1));
        Assert.Equal(0, UFILE.write_buffer("buffer.bin"));
        // create_buffer(0) empties the buffer before reading, so the values popped below can only
        // come from the file.
        UFILE.create_buffer(0);
        Assert.Equal(0, UFILE.read_buffer("buffer.bin"));
        // The file is deleted before popping, which shows pop reads the loaded buffer, not the
        // file.
        File.Delete(UFILE.exepath + "/buffer.bin");
        UFILE.pop_buffer(0, out dg_pos pos);
        UFILE.pop_buffer(8, out int n);
        Assert.Equal((3, -7, 42), (pos.x, pos.y, n));

        // A missing file gives -1 and an empty text rather than an exception.
        Assert.Equal(-1, UFILE.read_text("missing.txt", out string text));
        Assert.Equal(string.Empty, text);
    }
}
