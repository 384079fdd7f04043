// Stand-in for the outside "Calendar" day-view control (namespace Calendar: Appointment, DayView),
// which is not served. It draws one day (StartDate) as an hour grid and each appointment that
// touches that day as a box in its own column, clipped to the day; Locked ones get no grip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Calendar
{
    public class DayView : Control
    {
        private DateTime startDate = DateTime.Today;
        private List<Appointment> appointments = new List<Appointment>();

        public DayView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value.Date; Invalidate(); }
        }

        public List<Appointment> Appointments
        {
            get { return appointments; }
        }

        /// <summary>The appointments that touch the shown day.</summary>
        private List<Appointment> AppointmentsOfDay()
        {
            List<Appointment> list = new List<Appointment>();
            foreach (Appointment app in appointments)
            {
                if (app.StartDate < startDate.AddDays(1) && app.EndDate >= startDate) list.Add(app);
            }
            return list;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int hourWidth = 40;
            int headerHeight = 20;
            float hourHeight = Math.Max(1, (ClientSize.Height - headerHeight) / 24f);

            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, headerHeight);
            g.DrawString(startDate.ToString("dddd, dd.MM.yyyy"), Font, SystemBrushes.ControlText, 2, 3);
            for (int h = 0; h < 24; h++)
            {
                float y = headerHeight + h * hourHeight;
                g.DrawLine(Pens.LightGray, 0, y, ClientSize.Width, y);
                g.DrawString(h.ToString("00") + ":00", Font, Brushes.Gray, 2, y + 1);
            }

            List<Appointment> list = AppointmentsOfDay();
            if (list.Count == 0) return;
            float colWidth = (ClientSize.Width - hourWidth) / (float)list.Count;
            for (int i = 0; i < list.Count; i++)
            {
                Appointment app = list[i];
                DateTime von = app.StartDate < startDate ? startDate : app.StartDate;
                DateTime bis = app.EndDate > startDate.AddDays(1) ? startDate.AddDays(1) : app.EndDate;
                float y1 = headerHeight + (float)(von - startDate).TotalHours * hourHeight;
                float y2 = headerHeight + (float)(bis - startDate).TotalHours * hourHeight;
                if (y2 - y1 < hourHeight / 2) y2 = y1 + hourHeight / 2;
                RectangleF r = new RectangleF(hourWidth + i * colWidth + 2, y1, colWidth - 4, y2 - y1);
                using (Brush b = new SolidBrush(app.Color)) g.FillRectangle(b, r);
                using (Pen p = new Pen(app.BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                if (!app.Locked) g.FillRectangle(Brushes.Blue, r.X, r.Y, 4, r.Height);
                g.DrawString(app.Title, Font, Brushes.Black, r);
            }
        }
    }
}
