using UnityEngine;
using Xunit;

public class GeometricMoveTests : Scene
{
	[Fact]
	public void EnemyAtPathEndIsDestroyedAndCountedAsEscaped()
	{
		GeometricMove move = AddEnemy<GeometricMove>();
		move.startGeometry = GeometricMove.GeometryType.Circle;
		move.startCenter = move.endCenter = new Vector3(0, 0, 10);

		Engine.Run(0.9f);
		Assert.True(move);
		Engine.Run(0.2f);

		Assert.False(move);
		Assert.Equal(1, manager.escapedCount);
		Assert.Equal(0, manager.shotCount);
	}
}
