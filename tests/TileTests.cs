/*
 * Builds a bare tile with a renderer and animator and checks three things: its value sets power as
 * the base-2 exponent, a move finishes within 0.1 s, and the entry animation grows the tile to its
 * final scale. Setting an unchanged position or repeating a finished move starts no new movement.
 */
using UnityEngine;
using Xunit;

public class TileTests
{
    static Tile MakeTile()
    {
        GameObject go = Make.Go("Tile");
        go.AddComponent<Renderer>();
        go.AddComponent<TileAnimator>();
        return go.AddComponent<Tile>();
    }

    [Fact]
    public void Job30_TileValuePowerMoveAndEntryAnimations()
    {
        TestHost.Fresh();
        Tile tile = MakeTile();
        TileAnimator anim = tile.GetComponent<TileAnimator>();
        tile.setValue(8);
        Assert.Equal(8, tile.value);
        // 8 is 2 to the power 3.
        Assert.Equal(3, tile.power);

        anim.setPosition(Vector3.zero, new Vector3(2f, 1f, 0f));
        anim.animatePositionChange();
        Assert.False(anim.isFinished());
        Host.Run(0.1f);
        Assert.True(anim.isFinished());
        Assert.Equal(new Vector3(2f, 1f, 0f), tile.transform.position);

        tile.transform.localScale = Vector3.zero;
        // From zero scale, the entry animation ends at (1, 1, 0.1) within half a second.
        anim.entryAnimation();
        Host.Run(0.5f);
        Assert.Equal(new Vector3(1f, 1f, 0.1f), tile.transform.localScale);
    }

    [Fact]
    public void PowerIsExactForEveryTileValue()
    {
        TestHost.Fresh();
        Tile tile = MakeTile();
        // Covers values from 2 up to 131072.
        for (int power = 1; power <= 17; power++)
        {
            tile.setValue(1 << power);
            Assert.Equal(power, tile.power);
        }
    }

    [Fact]
    public void UnchangedPositionStartsNoMoveAndAMoveRunsOnce()
    {
        TestHost.Fresh();
        Tile tile = MakeTile();
        TileAnimator anim = tile.GetComponent<TileAnimator>();
        anim.setPosition(Vector3.zero, Vector3.zero);
        anim.animatePositionChange();
        Assert.True(anim.isFinished());
        // When the start and end positions are equal, no iTween component is added and the move
        // counts as finished at once.
        Assert.Null(tile.GetComponent<iTween>());

        anim.setPosition(Vector3.zero, new Vector3(3f, 0f, 0f));
        anim.animatePositionChange();
        Host.Run(0.1f);
        // The tile is moved back after its move has run; calling animatePositionChange again does
        // not replay the move.
        tile.transform.position = Vector3.zero;
        anim.animatePositionChange();
        Assert.True(anim.isFinished());
        Host.Run(0.1f);
        Assert.Equal(Vector3.zero, tile.transform.position);
    }
}
