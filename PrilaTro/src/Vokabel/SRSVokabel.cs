using System;

namespace PrilaTro.Vokabel
{
  /// <summary>
  /// Enthält alle Informationen über eine Vokabel.
  /// </summary>
  public class SRSVokabel
    {

    #region Private Felder

    /// <summary>
    /// Defaults describe a new card: box 1, no answers yet, last edit now, so a new card counts as
    /// due at once.
    /// </summary>
    private string question;
    private string answer;
    private int id;
    private string categorie;
    private int userid;
    private int countGoodAnswers = 0;
    private int countBadAnswers = 0;
    private int tray = 1;
    private DateTime lastEdit = DateTime.Now;
    private bool removed = false;
    private int countJetAnswer = 0;
    private string mark = "ohne Wertung";
    #endregion Private Felder

    #region Properties

    /// <summary>
    /// Gets or sets the Question property.
    /// </summary>
    /// <returns>Returns a string value.</returns>
    public string Question 
    {
      get { return question; }
      set { question = value; }
    }

    /// <summary>
    /// Gets or sets the Answer property.
    /// </summary>
    /// <returns>Returns a string value.</returns>
    public string Answer 
    {
      get { return answer; }
      set { answer = value; }
    }

    /// <summary>
    /// Gets or sets the ID property.
    /// </summary>
    /// <returns>Returns a int value.</returns>
    public int ID 
    {
      get { return id; }
      set { id = value; }
    }

    /// <summary>
    /// Gets or sets the Categorie property.
    /// </summary>
    /// <returns>Returns a string value.</returns>
    public string Categorie 
    {
      get { return categorie; }
      set { categorie = value; }
    }

    /// <summary>
    /// Gets or sets the UserID property.
    /// </summary>
    /// <returns>Returns a int value.</returns>
    public int UserID 
    {
      get { return userid; }
      set { userid = value; }
    }

    /// <summary>
    /// Gets or sets the CountGoodAnswers property.
    /// </summary>
    /// <returns>Returns a int value.</returns>
    public int CountGoodAnswers 
    {
      get { return countGoodAnswers; }
      set { countGoodAnswers = value; }
    }

    /// <summary>
    /// Gets or sets the CountBadAnswers property.
    /// </summary>
    /// <returns>Returns a int value.</returns>
    public int CountBadAnswers 
    {
      get { return countBadAnswers; }
      set { countBadAnswers = value; }
    }

    /// <summary>
    /// Gets or sets the Tray property.
    /// </summary>
    /// <returns>Returns a int value.</returns>
    public int Tray 
    {
      get { return tray; }
      set { tray = value; }
    }

    /// <summary>
    /// Gets or sets the LastEdit property.
    /// </summary>
    /// <returns>Returns a DateTime value.</returns>
    public DateTime LastEdit 
    {
      get { return lastEdit; }
      set { lastEdit = value; }
    }

    /// <summary>
    /// Gets or sets the Removed property.
    /// </summary>
    /// <returns>Returns a bool value.</returns>
    public bool Removed 
    {
      get { return removed; }
      set { removed = value; }
    }

    /// <summary>
    /// Gets or sets the CountJetAnswer property.
    /// </summary>
    /// <returns>Returns a int value.</returns>
    public int CountJetAnswer 
    {
      get { return countJetAnswer; }
      set { countJetAnswer = value; }
    }

    /// <summary>
    /// Gets or sets the Mark property.
    /// </summary>
    /// <returns>Returns a string value.</returns>
    public string Mark 
    {
      get { return mark; }
      set { mark = value; }
    }
    #endregion Properties
  }
}
