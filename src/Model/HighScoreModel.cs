namespace PanoramaApp2.Model
{
     /// <summary>
     /// One saved high score of a level: the player's name and the points of the round.
     /// </summary>
     public class HighScoreModel
    {
         private string _Name = "";
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
         private int _Score = 0;
        public int Score
        {
            get
            {
                return _Score;
            }
            set
            {
                _Score = value;
            }
        }
    }
}
