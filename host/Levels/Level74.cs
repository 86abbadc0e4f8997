/*
 * Builds the LEVEL74 prefab: a basket rect holding a GoalTrigger and three BasketWall colliders
 * collected into BasketGroup.wallList. A full-screen ShapeGroup holds two Shape bodies. SolveData
 * then links the shape group, basket group and goal, and MainLogic gets pattern index 74.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host.Levels
{
    /// <summary>LEVEL74's prefab: a basket of three walls around its goal trigger, and two shapes above it that float until
    /// a finger lets go of them.</summary>
    public static class Level74
    {
        public static GameObject Build()
        {
            RectTransform root = Ui.Root("LEVEL74");
            root.gameObject.AddComponent<Canvas>();
            RectTransform basket = Ui.Rect("Basket", root, 0f, -250f, 300f, 220f);
            // The trigger spans x -130..130 and y -90..110, exactly the inside of the walls: the
            // side walls' inner edges are at ±130 and the bottom wall's top is at -90.
            var goal = Ui.Add<LEVEL74.GoalTrigger>(Ui.Rect("GoalTrigger", basket, 0f, 10f, 260f, 200f));
            Ui.Add<BoxCollider2D>(goal, "size", new Vector2(260f, 200f), "isTrigger", true);
            var walls = new[] { Wall("LeftWall", basket, -140f, 0f, 20f, 220f), Wall("RightWall", basket, 140f, 0f, 20f, 220f),
                Wall("BottomWall", basket, 0f, -100f, 300f, 20f) };
            var basketGroup = Ui.Add<LEVEL74.BasketGroup>(basket);
            // Set as a field after the component is added, not through Ui.Add's name and value
            // list.
            basketGroup.wallList = walls;
            RectTransform shapes = Ui.Rect("ShapeGroup", root, 0f, 0f, 720f, 1280f);
            Shape("Ball", shapes, -200f, GameConfig.ColorYellow);
            Shape("Box", shapes, 200f, GameConfig.ColorBlue);
            var shapeGroup = Ui.Add<LEVEL74.ShapeGroup>(shapes);
            var solve = Ui.Add<LEVEL74.SolveData>(root, "shapeGroup", shapeGroup, "basketGroup", basketGroup, "goalTrigger", goal);
            Ui.Add<LEVEL74.MainLogic>(root, "solveData", solve, "PatternIndex", 74);
            return root.gameObject;
        }

        static LEVEL74.BasketWall Wall(string name, Transform basket, float x, float y, float w, float h)
        {
            Image wall = Ui.Image(name, basket, x, y, w, h, GameConfig.BlankColor_3, false);
            Ui.Add<BoxCollider2D>(wall, "size", new Vector2(w, h));
            return Ui.Add<LEVEL74.BasketWall>(wall);
        }

        static void Shape(string name, Transform group, float x, Color color)
        {
            Image shape = Ui.Image(name, group, x, 250f, 80f, 80f, color);
            Ui.Add<BoxCollider2D>(shape, "size", new Vector2(80f, 80f));
            // Zero gravity keeps each shape at y = 250 until something changes its body.
            Ui.Add<Rigidbody2D>(shape, "gravityScale", 0f);
            Ui.Add<LEVEL74.Shape>(shape);
        }
    }
}
