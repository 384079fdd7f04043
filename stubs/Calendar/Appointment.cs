// Stand-in for the outside "Calendar" day-view control (namespace Calendar: Appointment, DayView),
// which is not served. Only the members the observer program uses: an appointment with its time
// span, colours and title.
using System;
using System.Drawing;

namespace Calendar
{
    public class Appointment
    {
        private bool locked = false;
        private DateTime startDate;
        private DateTime endDate;
        private Color borderColor = Color.Blue;
        private Color color = Color.White;
        private string title = "";

        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }
    }
}
