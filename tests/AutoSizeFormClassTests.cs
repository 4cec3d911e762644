/*
 * Checks that AutoSizeFormClass scales only the form's direct children by the change in form size.
 */
using ALTETIX.Commn;
using System.Windows.Forms;
using Xunit;

namespace ALTETIX.Tests
{
    public class AutoSizeFormClassTests
    {
        [Fact]
        public void DirectChildrenScaleAndNestedControlsStay()
        {
            using (var form = new Form { Width = 800, Height = 600 })
            {
                var button = new Button { Left = 100, Top = 60, Width = 80, Height = 30 };
                var panel = new Panel { Left = 300, Top = 200, Width = 200, Height = 100 };
                var nested = new Label { Left = 10, Top = 20, Width = 50, Height = 20 };
                panel.Controls.Add(nested);
                form.Controls.Add(button);
                form.Controls.Add(panel);
                var asc = new AutoSizeFormClass();
                asc.controllInitializeSize(form);

                form.Width = 1200;
                asc.controlAutoSize(form);

                // Width grows from 800 to 1200, a factor of 1.5, so Left 100 becomes 150 and Width
                // 80 becomes 120. The unchanged height keeps Top and Height. The panel moves from
                // 300 to 450, but its nested label keeps 10 and 50.
                Assert.Equal(150, button.Left);
                Assert.Equal(120, button.Width);
                Assert.Equal(60, button.Top);
                Assert.Equal(30, button.Height);
                Assert.Equal(450, panel.Left);
                Assert.Equal(10, nested.Left);
                Assert.Equal(50, nested.Width);
            }
        }
    }
}
