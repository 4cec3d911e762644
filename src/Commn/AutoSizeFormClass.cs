/*
 * Scales a form's direct child controls in step with the form's own size. controllInitializeSize
 * must run first. It stores the form's bounds at index 0 of oldCtrl, then each child's bounds in
 * Controls order. controlAutoSize then divides the form's current width and height by the stored
 * ones and applies those two ratios to each stored child rectangle. Controls inside containers are
 * not scaled. The set and order of children must stay the same between the two calls.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ALTETIX.Commn
{
    class AutoSizeFormClass
    {
        public struct controlRect
        {
            public int Left;
            public int Top;
            public int Width;
            public int Height;
        }
        public List<controlRect> oldCtrl;

        public void controllInitializeSize(Form mForm)
        {
            // Each call starts a new list, so the baseline becomes the sizes at the moment of this
            // call.
            oldCtrl = new List<controlRect>();
            controlRect cR;


            cR.Left = mForm.Left;
            cR.Top = mForm.Top;
            cR.Width = mForm.Width;
            cR.Height = mForm.Height;

            oldCtrl.Add(cR);

            foreach (Control c in mForm.Controls)
            {
                controlRect objCtrl;
                objCtrl.Left = c.Left;
                objCtrl.Top = c.Top;
                objCtrl.Width = c.Width;
                objCtrl.Height = c.Height;
                oldCtrl.Add(objCtrl);

            }
        }
        /// <summary>
        /// 自适应控制窗口控件的大小
        /// </summary>
        /// <param name="mForm">自适应方法位于的窗口</param>
        public void controlAutoSize(Form mForm)
        {
            if (mForm == null) return;

            //计算新窗体和原窗体的宽、高比
            float wRatio = (float)mForm.Width / (float)oldCtrl[0].Width;
            float hRatio = (float)mForm.Height / (float)oldCtrl[0].Height;
            int ctrLeft0, ctrTop0, ctrWidth0, ctrHeight0;
            int ctrlNo = 1; //第1个是窗体自身的Left、Top、Width、Height，所以窗体控件从第2个开始
            foreach (Control c in mForm.Controls)
            {
                ctrLeft0 = oldCtrl[ctrlNo].Left;
                ctrTop0 = oldCtrl[ctrlNo].Top;
                ctrWidth0 = oldCtrl[ctrlNo].Width;
                ctrHeight0 = oldCtrl[ctrlNo].Height;
                // Example: a form stored 800 wide and now 1000 wide gives wRatio 1.25. A control
                // stored at Left 100 and Width 50 becomes Left 125 and Width 62, because the cast
                // truncates 62.5.
                c.Left = (int)(ctrLeft0 * wRatio);
                c.Top = (int)(ctrTop0 * hRatio);
                c.Width = (int)(ctrWidth0 * wRatio);
                c.Height = (int)(ctrHeight0 * hRatio);
                ctrlNo++;
            }
        }
    }
}
