using System.Windows.Forms;

namespace elmeTia
{
    /// <summary>Moduł pokazywany w panelu głównego okna.</summary>
    public class UC_Obiekt : UserControl
    {
        protected Frm_Ladowanie vrcOkno;

        public UC_Obiekt()
        {
            vrcOkno = new Frm_Ladowanie();
        }

        /// <summary>Nazwa modułu w tytule okna.</summary>
        public string ModulNazwa { get; protected set; }

        public virtual DevExpress.XtraBars.BarManager ZwrocBarManagera()
        {
            return null;
        }

        public virtual void Odswiez()
        {
        }

        public virtual void Eksport()
        {
        }

        public virtual void PokazEdytorWariantow()
        {
        }

        public virtual void PodepnijWarianty(DevExpress.XtraBars.BarSubItem vrpLista)
        {
        }

        /// <summary>Zaznacza albo odznacza wszystko; zwraca true, gdy wszystko jest zaznaczone.</summary>
        public virtual bool ZaznaczWszystkie()
        {
            return false;
        }
    }
}
