/*
 * Central hub for level 71 that wires the ball, the two lines, the blind and the touch area to
 * itself and relays calls between them. The start runs as a chain: three seconds after Initialize
 * the ball drops in, its arrival spawns both lines, and the top line's arrival sets the ball
 * ready. From then on Update drives the blind each frame and touches make the ball jump. A fully
 * risen blind calls ClearEvent, which sends every piece away and tells MainLogic the level is
 * cleared.
 */
using UnityEngine;

namespace LEVEL71
{
    public class SolveData : MonoBehaviour
    {
        [Header("[Size Guides]")]
        [SerializeField]
        private RectTransform guideWidth;
        [SerializeField]
        private RectTransform guideHeight;

        [Header("[Game Data]")]
        [SerializeField]
        private Ball ball;
        [SerializeField]
        private Line topLine;
        [SerializeField]
        private Line bottomLine;
        [SerializeField]
        private Blind blind;
        [SerializeField]
        private TouchEvent touchEvent;

        private MainLogic levelData;

        public void Initialize(MainLogic logic)
        {
            levelData = logic;

            // The positions stay zero when a line is not assigned.
            Vector2 topPos = Vector2.zero;
            Vector2 bottomPos = Vector2.zero;

            if (topLine != null)
            {
                topPos = topLine.Initialize(this, true);
            }
            if (bottomLine != null)
            {
                bottomPos = bottomLine.Initialize(this, false);
            }

            if (ball != null)
            {
                ball.Initialize(this, topPos, bottomPos);
            }

            if(blind != null)
            {
                blind.Initialize(this);
            }

            if(touchEvent != null)
            {
                touchEvent.Initialize(this);
            }

            // Delays the first drop by three seconds; the string must match the method name
            // SpawnBall.
            Invoke("SpawnBall", 3f);
        }

        void Update()
        {
            // With no ball assigned the blind still runs; with a ball, the blind waits for
            // GameReady and stops again after Ball.Success clears IsReady.
            if (ball != null && !ball.IsReady)
                return;

            if(blind != null)
            {
                blind.ShowBlind();
            }
        }

        void SpawnBall()
        {
            if(ball != null)
            {
                ball.SpawnBall();
            }
        }

        public void SpawnLines()
        {
            if(topLine != null)
            {
                topLine.SpawnLine();
            }
            if(bottomLine != null)
            {
                bottomLine.SpawnLine();
            }
        }

        public void GameReady()
        {
            if(ball != null)
            {
                ball.IsReady = true;
            }
        }

        public void JumpBall()
        {
            if(ball != null)
            {
                ball.JumpBall();
            }
        }
        
        public void CollideToLine(bool istop)
        {
            // istop true flashes the top line; Ball passes !isbottom here.
            if (istop)
            {
                if (topLine != null)
                {
                    topLine.CollideToBox();
                }
            }
            else
            {
                if (bottomLine != null)
                {
                    bottomLine.CollideToBox();
                }
            }
        }

        public void ClearEvent()
        {
            if (ball != null) ball.Success();

            if (topLine != null) topLine.Success();
            if (bottomLine != null) bottomLine.Success();

            if(levelData != null)
            {
                levelData.ClearEvent();
            }
        }

        public Vector2 GetParentSize()
        {
            // Width and height come from two separate guide rects, and both must be assigned;
            // Line, Ball and Blind all place themselves from this size.
            return new Vector2(guideWidth.rect.width, guideHeight.rect.height);
        }
    }
}
