/*
 * Base class for control tests. Show docks a control inside a visible, non-modal 800x500 host
 * form, so its layout and events run as they do in the program. Field and Call reach private
 * designer fields and handlers by reflection. Dispose closes the host before the cleanup inherited
 * from ModelTest.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Velnolix.Tests
{
    /// <summary>
    /// Shows a control on a form (not modal) so it behaves as in the program, and reads the
    /// designer's private fields.
    /// </summary>
    public abstract class ControlTest : ModelTest
    {
        protected readonly Form Host = new Form();

        protected T Show<T>(T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            Host.Size = new System.Drawing.Size(800, 500);
            Host.Controls.Add(control);
            Host.Show();
            return control;
        }

        protected static T Field<T>(object owner, string name)
        {
            // Each base type is searched in turn because GetField on a derived type does not
            // return private fields declared in a base class. If no level has the name,
            // MissingFieldException is thrown.
            for (System.Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new System.MissingFieldException(name);
        }

        protected static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        public override void Dispose()
        {
            Host.Dispose();
            base.Dispose();
        }
    }
}
