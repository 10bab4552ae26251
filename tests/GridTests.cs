using UnityEngine;
using Xunit;

/// <summary>
/// The grid rules that every stage rests on, through BoardController as the scenes set it up.
/// </summary>
public class GridTests {

	[Fact]
	public void worldAndBoardCoordinatesMapBothWays(){
		Play.load("Stage1");
		Assert.Equal(new Vector3(-4.5f, -4.5f, 0).ToString(), BoardController.getWorldCoor(0, 0).ToString());
		Assert.Equal(new Vector3(4.5f, 3.5f, 0).ToString(), BoardController.getWorldCoor(9, 8).ToString());
		Assert.Equal(new Vector2(9, 8).ToString(), BoardController.getBoardPos(new Vector3(4.5f, 3.5f, 0)).ToString());

		// The tutorial's 3 x 3 board is odd: its cells sit on whole units around the origin.
		Play.load("HowToPlay");
		Assert.Equal(new Vector3(-1, 1, 0).ToString(), BoardController.getWorldCoor(0, 2).ToString());
		Assert.Equal(new Vector2(2, 0).ToString(), BoardController.getBoardPos(new Vector3(1, -1, 0)).ToString());
	}

	[Theory]
	[InlineData("Stage2", 1, 1, 3, 3)]
	[InlineData("Stage3", 1, 4, 4, 4)]
	public void blockedCellsAndCellsOffTheBoardCannotBeEntered(string level, int blockedX, int blockedY, int openX, int openY){
		Play.load(level);
		Assert.False(BoardController.canMove(blockedX, blockedY));
		Assert.True(BoardController.canMove(openX, openY));
		Assert.False(BoardController.canMove(-1, 0));
		Assert.False(BoardController.canMove(0, 10));
		Assert.True(BoardController.checkOOB(new Vector2(10, 5)));
		Assert.False(BoardController.checkOOB(new Vector2(9, 9)));
	}

	[Fact]
	public void countTileCountsOnlyTheCellsOfTheStage(){
		Play.load("HowToPlay");
		BoardController.board[0, 0] = 1;
		BoardController.board[2, 2] = 1;
		BoardController.board[1, 1] = 2;
		// Outside the 3 x 3 stage the board array still exists but is not counted.
		BoardController.board[5, 5] = 1;
		Assert.Equal(2, BoardController.countTile(1));
		Assert.Equal(1, BoardController.countTile(2));
		Assert.Equal(6, BoardController.countTile(0));
	}
}
