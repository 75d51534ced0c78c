/*
 * Shows a ZoomBoxView in a form and checks that its settings keep no value: the setters are
 * accepted, but the properties read back false and 0, mouse wheel messages go unhandled, and
 * disposing the view removes it from the form.
 */
using System.Windows.Forms;
using DxWrapper;
using Xunit;

public class ZoomBoxViewTests
{
    [Fact]
    public void ZoomBoxViewShowsInAFormAndKeepsNoState()
    {
        using (Form form = new Form())
        {
            ZoomBoxView view = new ZoomBoxView();
            form.Controls.Add(view);
            form.Show();
            // Pumps messages so that the control's window is created before the check.
            Application.DoEvents();
            Assert.True(view.Created && view.Visible);

            view.Initialize(new ZoomBoxCtrl());
            view.ShowDifImage = true;
            view.MarkEnabled = true;
            view.DimmNewValue = 0.5f;
            Assert.False(view.ShowDifImage || view.MarkEnabled);
            Assert.Equal(0f, view.DimmNewValue);
            Message message = new Message();
            Assert.False(view.OnMouseWheel(ref message));

            view.Dispose();
            Assert.True(view.IsDisposed);
            Assert.Empty(form.Controls);
        }
    }
}
