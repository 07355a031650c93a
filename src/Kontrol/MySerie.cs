/*
 * Lets the user enter one series of up to ten integer cell values and keeps a running total,
 * configured from a Serie. The constructor computes the per-cell maximum, and InitControl shows
 * only as many boxes as the series has cells, tagging each with its 1-based position. Every text
 * change goes through My_TextChanged, whether typed, loaded by InitControlValue or reset by
 * validation; it validates the value, records it in _cellValues and recomputes the total, which
 * raises ReloadTotal. SerieString writes the values in the ";position:value" layout that
 * SplitResultat reads back.
 */
using Wellavik.Data.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Wellavik.Data.Repository;

namespace Wellavik.Kontrol
{
  public partial class MySerie : UserControl
  {
    public event EventHandler ReloadTotal;

    /// <summary>
    /// Holds only the active boxes, keyed 1 to AnzahlSchuss, so lookups by key skip hidden boxes.
    /// </summary>
    private readonly Dictionary<int, TextBox> _txtBoxList = new Dictionary<int, TextBox>();

    /// <summary>
    /// Maps cell position to its last accepted value; NewCalcTotal sums these, not the box texts.
    /// </summary>
    private readonly Dictionary<int, int> _cellValues = new Dictionary<int, int>();

    private readonly Serie _serie;

    private readonly int _maxCellValue = 0;

    private string _resultatSerie;

    public int SerieId
    {
      get { return _serie.SerieId; }
      private set { }
    }

    public int SerieTotalFull
    {
      get { return int.Parse(this.TxtTotal.Text); }
      private set { }
    }

    public int SerieTotal
    {
      // A probe series contributes 0 here, while SerieTotalFull always returns the displayed
      // total.
      get { return _serie.IstProbe == 0 ? int.Parse(this.TxtTotal.Text) : 0; }
      private set { }
    }

    public string SerieString
    {
      get
      {
        StringBuilder str = new StringBuilder { Length = 0 };

        // The flag is 1 for a non-probe series (IstProbe 0) and 0 otherwise; cells with no
        // recorded value are written as 0, so the string always has ten cell entries.
        str.Append("|SerieId:" + _serie.SerieId.ToString() + ":" + ( _serie.IstProbe == 0 ? Convert.ToInt16(1) : Convert.ToInt16(0) ).ToString());

        for( int t = 1; t <= 10; t++ )
        {
          str.Append(";" + t.ToString() + ":");
          if( _cellValues.ContainsKey(t) )
            str.Append(_cellValues[t].ToString());
          else
            str.Append("0");
        }
        return str.ToString();
      }
      private set { }
    }

    protected virtual void OnReloadTotal(EventArgs e)
    {
      // Raised after every recomputation; during construction no handler is attached yet.
      ReloadTotal?.Invoke(this, e);
    }

    public MySerie(Serie serie)
    {
      InitializeComponent();
      try
      {
        _serie = serie;

        // Integer division: a MaxSchussPunkt of 100 over an AnzahlSchuss of 10 gives 10, and 95
        // over 10 gives 9; an AnzahlSchuss of 0 throws here.
        _maxCellValue = _serie.MaxSchussPunkt / _serie.AnzahlSchuss;
        _txtBoxList.Clear();

        _cellValues.Clear();

        InitControl();
      }
      catch
      {
        throw;
      }
    }

    private void NewCalcTotal()
    {
      int total = 0;
      try
      {
        foreach( var value in _cellValues )
        {
          total += value.Value;
        }

        this.TxtTotal.Text = total.ToString();

        OnReloadTotal(EventArgs.Empty);
      }
      catch
      {
        throw;
      }
    }

    private void InitControl()
    {
      try
      {
        this.ChkIsProbe.Checked = _serie.IstProbe == 0 ? false : true;
        this.TxtTotal.Text = "0";

        if( _serie.IstProbe != 0 )
        {
          this.LblTotal.Visible = false;
          this.TxtTotal.Visible = false;
          this.ChkIsProbe.Visible = true;
        }
        else
        {
          this.LblTotal.Visible = true;
          this.TxtTotal.Visible = true;
          this.ChkIsProbe.Visible = false;
        }

        this.LblSerieBezeichnung.Text = _serie.SerieBezeichnung;

        for( int i = 1; i <= 10; i++ )
        {
          Control[] controls = this.Controls.Find("TxtValue" + i.ToString(), false);

          if( _serie.AnzahlSchuss >= i )
          {
            controls[0].Enabled = true;
            controls[0].Visible = true;
            // Tag must be set before Text, because setting Text to "0" fires My_TextChanged, which
            // ignores untagged boxes; with the tag set, that call records 0 for this cell.
            controls[0].Tag = i;
            controls[0].Text = "0";
            _txtBoxList.Add(i, (TextBox)controls[0]);
          }
          else
          {
            controls[0].Enabled = false;
            controls[0].Visible = false;
          }
        }
      }
      catch
      {
        throw;
      }
    }

    public void InitControlValue(string resultatSerie)
    {
      try
      {
        _resultatSerie = resultatSerie;
        SplitResultat();
        NewCalcTotal();
      }
      catch
      {
        throw;
      }
    }

    private void SplitResultat()
    {
      char strTrennZeichen = Convert.ToChar(";");
      char strTrennZeichen1 = Convert.ToChar(":");
      string[] _cellPosValue;
      string[] _cellCountValue;
      int i = 0;
      try
      {
        if( _resultatSerie != null )
        {
          _cellPosValue = _resultatSerie.Split(strTrennZeichen);

          foreach( var v in _cellPosValue )
          {
            // Piece i of the split goes to box i, so piece 0 (the "|SerieId:..." header in
            // SerieString's layout) never matches a key. The text after a piece's first colon
            // becomes the box text, and the resulting TextChanged records the value.
            if( _txtBoxList.ContainsKey(i) )
            {
              _cellCountValue = v.Split(strTrennZeichen1);
              _txtBoxList[i].Text = _cellCountValue[1];
            }
            i++;
          }
        }
        else
        {
          // With no stored result, every active box is reset to "0".
          for( int s = 1; s <= 10; s++ )
          {
            if( _txtBoxList.ContainsKey(s) )
            {
              _txtBoxList[s].Text = "0";
            }
          }
        }
      }
      catch
      {
        throw;
      }
    }

    private void My_TextChanged(object sender, EventArgs e)
    {
      try
      {
        TextBox textBox = (TextBox)sender;

        if( textBox.Tag == null ) return;

        // Removing first means the Add calls below never hit a duplicate key.
        _cellValues.Remove((int)textBox.Tag);

        if( textBox.Text.Trim() == "" )
        {
          _cellValues.Add((int)textBox.Tag, 0);
        }
        else if( DBGeneralRepository.IsNumeric(textBox.Text) )
        {
          // Out-of-range or non-numeric input is replaced by "0". That assignment re-enters this
          // handler, which records 0 and recalculates, so the return skips a second recalculation.
          // Example: with a maximum of 10, typing "11" leaves 0.
          if( _maxCellValue < int.Parse(textBox.Text) )
          {
            textBox.Text = "0";
            FullCellSelect(textBox);
            return;
          }
          else if( 0 > int.Parse(textBox.Text) )
          {
            textBox.Text = "0";
            FullCellSelect(textBox);
            return;
          }
          else
          {
            _cellValues.Add((int)textBox.Tag, int.Parse(textBox.Text));

            if( textBox.Text == int.Parse(textBox.Text).ToString() )
            {
              // With a per-shot maximum of 10 or less, only a "1" can still grow into "10", so any
              // other digit typed by the user moves focus on; values set in code do not.
              if( int.Parse(textBox.Text) > 1 && _maxCellValue <= 10 && textBox.Focused )
                SendKeys.Send("{TAB}");
            }
            else
            {
              // A non-canonical form such as "05" is rewritten to "5", which re-enters this
              // handler with the same value.
              textBox.Text = int.Parse(textBox.Text).ToString();
            }
          }
        }
        else
        {
          textBox.Text = "0";
          FullCellSelect(textBox);
          return;
        }

        NewCalcTotal();
      }
      catch( Exception ex )
      {
        // Errors are shown to the user here, not passed to the caller.
        MessageBox.Show(ex.Message);
      }
    }

    private void My_GotFocus(object sender, EventArgs e)
    {
      try
      {
        TextBox textBox = (TextBox)sender;
        FullCellSelect(textBox);
      }
      catch( Exception ex )
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void My_MouseClick(object sender, MouseEventArgs e)
    {
      try
      {
        TextBox textBox = (TextBox)sender;
        FullCellSelect(textBox);
      }
      catch( Exception ex )
      {
        MessageBox.Show(ex.Message);
      }
    }

    private void FullCellSelect(TextBox textBox)
    {
      try
      {
        // Selecting the whole text lets the next keystroke replace the value instead of appending
        // to it.
        if( textBox.Tag == null ) return;
        textBox.SelectionStart = 0;
        textBox.SelectionLength = textBox.Text.Length;
      }
      catch
      {
        throw;
      }
    }
  }
}
