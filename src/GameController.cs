/*
 * Runs one round of play: Start loads the saved coins, multiplier, highscores and mode, then
 * spawns enemies and coins on timers while other objects call AddScore and GameOver. GameOver adds
 * score times multiplicador to the coin total. While gameOver holds, Update freezes time, offers
 * the extra-life button once, saves a new highscore for the chosen mode and writes the coin total
 * to PlayerPrefs. After the reward video sets viuVideo, that run's coins are taken back and
 * gameOver2 makes the next game over final.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    //intitialize variables

    public float leftBound = -2.5f;
    public float rightBound = 2.5f;

    public bool gameOver = false;
    bool restart = false;

    public Text restartText;
    public Text gameOverText;

    public static bool mute = false;

    int dif;

    bool gameOver2;
    public bool pause = false;
    public Button pauseButton;
    public GameObject playButton;
    public GameObject extraLife;
    public GameObject gameOvertexto;
    /// <summary>
    /// Public and static, so it is reachable without an instance; Start clears it each round.
    /// </summary>
    public static bool viuVideo = false;

    bool loadOnce = false;

    public float spawnRate = 1;
    float upbound = 4.3f;
    float downbound = 3; //moedas spawnam entre esses parametros
    public Text scoreText;
    public Text scoreTextPause;
    /// <summary>
    /// Static, so it outlives a scene reload; Start sets it back to 0.
    /// </summary>
    public static int score = 0;

    public int highscoreE = 0;
    public int highscoreM = 0;
    public int highscoreH = 0;

    int totalMoedas = 0;
    int totalMoedasPartida = 0;

    //objetos a carregar
    public GameObject enemy;
    public Vector3 spawnValuesEnemy;
    public GameObject fumaca;
    public Animator myAnimator;
    float spawnCoinRate=1;
    public GameObject coin;

    int moeda=0;

    int multiplicador;
    public admob ad;
   




    // Use this for initialization
    void Start()
    {
        ad.RequestBanner();
        loadOnce = false;
        viuVideo = false;
        totalMoedas = PlayerPrefs.GetInt("totalMoedas");
        pause = false;
        gameOver = false;
        restart = false;
        gameOverText.text = "Game Paused";
        score = 0;
        // Defaults to 1 when no key is saved, so coins then equal the score.
        multiplicador = PlayerPrefs.GetInt("multipl",1);
        highscoreE = PlayerPrefs.GetInt("highscoreE", this.highscoreE);
        highscoreM = PlayerPrefs.GetInt("highscoreM", this.highscoreM);
        highscoreH = PlayerPrefs.GetInt("highscoreH", this.highscoreH);
        // 0, 1 and 2 select highscoreE, highscoreM and highscoreH in Update; any other value saves
        // no highscore.
        dif = PlayerPrefs.GetInt("modo");
        UpdateScore();

        //enemy spawn metods

        InvokeRepeating("SpawnEnemy", 1, spawnRate);
        // Both timers first fire after 1 second; their periods are read only here, so changing
        // spawnRate later does not change spawning.
        InvokeRepeating("SpawnCoin", 1, spawnCoinRate);

    }


    void Update()
    {

        
        if (gameOver)
        {
           
          

            
            //pause game
            gameOvertexto.SetActive(false);
            playButton.SetActive(false);
            Time.timeScale = 0;
            restart = true;
            

            //aparecer botão de extra life
            if (!loadOnce)
            {
                ad.RequestRewardBasedVideo();
                pauseButton.onClick.Invoke();
                extraLife.SetActive(true);
                loadOnce = true;
            }

           
           
           
           
            //abandona chance de extra life
            if (gameOver2)
            {
               
               
                if (!pause)
                {
                    pauseButton.onClick.Invoke();
                }
                gameOvertexto.SetActive(true);
                Time.timeScale = 0;

            }
            




            //verifica highscore atual e salva novo

            if (dif == 0)
            {
                // Only a strictly higher score is saved; a tie leaves the stored value.
                if (highscoreE < score)
                {
                    highscoreE = score;
                    PlayerPrefs.SetInt("highscoreE", highscoreE);
                }
            }
            if (dif == 1)
            {
                if (highscoreM < score)
                {
                    highscoreM = score;
                    PlayerPrefs.SetInt("highscoreM", highscoreM);
                }
            }
            if (dif == 2)
            {
                if (highscoreH < score)
                {
                    highscoreH = score;
                    PlayerPrefs.SetInt("highscoreH", highscoreH);
                }
            }


           

            // Example with score 10 and multiplicador 2: GameOver added 20 coins, this takes 20
            // back, and if play goes on to 15 the next GameOver adds 30, so the run is counted
            // once.
            if (!gameOver2 && viuVideo)
            {
                playButton.SetActive(true);
                extraLife.SetActive(false);
                gameOver2 = true;
                gameOver = false;
                totalMoedas -= (score * multiplicador);
            }


            

            // Written on every frame of the game over, so the saved total follows the changes
            // above.
            PlayerPrefs.SetInt("totalMoedas", totalMoedas);

            



        }

     
        }

  

    void SpawnEnemy()
    {
       

        float randomX = Random.Range(leftBound, rightBound);
        // The controller's own transform is moved and used as the spawn point.
        transform.position = new Vector3(randomX, 0.8f, 0);
        Instantiate(enemy, transform.position, transform.rotation);

        //toca som de explosao
        Audios.PlaySound("explosion");


        //spawna fumaca

        fumaca.transform.SetPositionAndRotation(new Vector3(randomX, 0.8f, 0), fumaca.transform.rotation);
        // Moves the smoke to the enemy's point and restarts "FUM" from normalized time 0 on the
        // default layer.
        myAnimator.Play("FUM", -1, 0.0f);

    }


    void SpawnCoin()
    {
     
            float randomY = Random.Range(downbound, upbound);
            // Coins always start at x 2.5 with y between 3 and 4.3.
            transform.position = new Vector3(2.5f, randomY, 0);
            Instantiate(coin, transform.position, transform.rotation);
        
        

    }

    public void AddScore(int newScoreValue)
    {
        
        score += newScoreValue;
        UpdateScore();

    }

    void UpdateScore()
    {

        scoreText.text = "Score: " + score.ToString();
        scoreTextPause.text = "Score: " + score.ToString();
    }

    public void GameOver()
    {
        
        gameOverText.text = "You Sunk!";
        gameOver = true;

        // Example: score 12 with multiplicador 3 banks 36 coins.
        totalMoedasPartida = score * multiplicador;
        totalMoedas += totalMoedasPartida;
        // The doubling is for one run; an extra life still uses multiplicador.
        PlayerPrefs.SetInt("multipl", 1);
        

    }

    public void OnPause()
    {

        // Pausing also hides the extra-life button; unpausing only restores time.
        pause = !pause;
        if (!pause)
        {
            Time.timeScale = 1;
           
        }
        else if (pause)
        {
            Time.timeScale = 0;
            extraLife.SetActive(false);
           
        }
    }

    public void ShowVideoAd()
    {
        ad.ShowRewardBasedVideo();
    }



}
