// The rule that the player's animation rests on: a direction to one of 8 slices, N = 0 to NE = 7.
using UnityEngine;
using Xunit;

public class DirectionTests
{
    [Fact]
    public void EightDirectionsMapCounterClockwiseFromNorth()
    {
        float[,] directions = { { 0, 1 }, { -1, 1 }, { -1, 0 }, { -1, -1 }, { 0, -1 }, { 1, -1 }, { 1, 0 }, { 1, 1 } };
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(i, Player_Renderer.DirectionToIndex(new Vector2(directions[i, 0], directions[i, 1]), 8));
        }
    }
}
