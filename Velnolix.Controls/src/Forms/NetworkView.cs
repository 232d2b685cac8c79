/*
 * A form that hosts a GraphControl. The control places CenterNode at its middle and CenterNode's
 * RelatedNodes evenly on a circle around it, storing the layout in Positions. PlaceNodes
 * recomputes Positions whenever CenterNode is set or the control is resized, and then invalidates
 * it. OnPaint only draws what Positions holds, and a double-click hit-tests Positions and
 * recentres on the node it finds, which runs PlaceNodes again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velnolix.datastructure;

namespace Velnolix.Forms
{
    /// <summary>
    /// Shows the network of a document: its tags, folder and neighbours.
    /// </summary>
    public class NetworkView : Form
    {
        private GraphControl myGraphControl = new GraphControl();

        public NetworkView()
        {
            Text = "Netwerk";
            Size = new Size(600, 500);
            myGraphControl.Dock = DockStyle.Fill;
            Controls.Add(myGraphControl);
        }

        public GraphControl GraphControl
        {
            get { return myGraphControl; }
        }
    }

    /// <summary>
    /// Draws CenterNode with its RelatedNodes in a circle around it, each labelled by name and
    /// joined to it by a line. Double-clicking a drawn node makes it the centre.
    /// </summary>
    public class GraphControl : Control
    {
        /// <summary>
        /// In pixels, this is the dot's radius and also the half-width of the square hit box for
        /// double-clicks.
        /// </summary>
        private const int Radius = 6;
        private INode myCenterNode;
        /// <summary>
        /// Keys use INode equality, so related nodes that compare equal, such as two TagTypes with
        /// the same name, share one slot.
        /// </summary>
        internal Dictionary<INode, Point> Positions = new Dictionary<INode, Point>();

        public GraphControl()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public INode CenterNode
        {
            get { return myCenterNode; }
            set
            {
                myCenterNode = value;
                PlaceNodes();
            }
        }

        private void PlaceNodes()
        {
            Positions.Clear();
            if (myCenterNode != null)
            {
                Point center = new Point(Width / 2, Height / 2);
                List<INode> related = myCenterNode.RelatedNodes;
                // The circle's radius is half the smaller side minus 60, with a floor of 40. A
                // 400x300 control gives 150-60=90; a 100x100 control gives -10, which is raised to
                // 40. Math.Min(Width, Height) / 2 is integer division.
                double distance = Math.Max(40, Math.Min(Width, Height) / 2 - 60);
                for (int i = 0; i < related.Count; i++)
                {
                    // The angle is spread over the full count. With 4 related nodes the angles are
                    // 0, 90, 180 and 270 degrees, and because screen y grows downward, 90 degrees
                    // falls below the centre.
                    double angle = 2 * Math.PI * i / related.Count;
                    // Null and repeated entries are skipped. A repeat keeps its first slot and
                    // leaves a gap at its own angle.
                    if (related[i] != null && !Positions.ContainsKey(related[i]))
                        Positions[related[i]] = new Point(center.X + (int)(distance * Math.Cos(angle)), center.Y + (int)(distance * Math.Sin(angle)));
                }
                // The centre is set last, so if CenterNode is among its own related nodes, its
                // point is overwritten with the centre.
                Positions[myCenterNode] = center;
            }
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PlaceNodes();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (myCenterNode == null)
                return;
            // The entry always exists here because setting CenterNode runs PlaceNodes, which
            // stores it.
            Point center = Positions[myCenterNode];
            // Lines are drawn before the dots so the dots cover the ends. The centre itself yields
            // a zero-length line.
            foreach (Point p in Positions.Values)
                e.Graphics.DrawLine(Pens.Gray, center, p);
            foreach (KeyValuePair<INode, Point> pair in Positions)
            {
                // This is a reference comparison, not Equals.
                Brush brush = pair.Key == myCenterNode ? Brushes.OrangeRed : Brushes.SteelBlue;
                e.Graphics.FillEllipse(brush, pair.Value.X - Radius, pair.Value.Y - Radius, 2 * Radius, 2 * Radius);
                e.Graphics.DrawString(pair.Key.Name, Font, Brushes.Black, pair.Value.X + Radius, pair.Value.Y - Radius);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            foreach (KeyValuePair<INode, Point> pair in Positions)
            {
                // The first node in dictionary order whose square box of 2*Radius+1 pixels holds
                // the click wins.
                if (Math.Abs(pair.Value.X - e.X) <= Radius && Math.Abs(pair.Value.Y - e.Y) <= Radius)
                {
                    // Going through the property recomputes the layout around the new centre.
                    CenterNode = pair.Key;
                    return;
                }
            }
        }
    }
}
