/*
 * Drives the game menu. Start shuffles the game panels once, appends soonGame last when it is set,
 * and shows the first panel. Next and previous step a wrapping index, fading out and hiding the
 * current panel before showing and fading in the new one. Each Open method stores a value under
 * its own preference key, then loads its scene by name.
 */
using UnityEngine;

public class HomeController : MonoBehaviour {

	public GameObject[] games;
    public GameObject soonGame;

    private GameObject[] sortedgames;
	private int currentGame = 0; 

 	// Use this for initialization
 	void Start () {
 		shuffleGames(games);
 		sortedgames[0].SetActive(true);
    }

 	// Update is called once per frame
 	void Update () {
 	
 	}
 private void hidePreviousGame(int index)
   {
     sortedgames[currentGame].GetComponent<Animator>().SetTrigger("FadeOut");
     sortedgames[index].SetActive(false);
   }
 
 public void OnNextGame()
   {
     hidePreviousGame(currentGame);
     currentGame++;
     // The index wraps around: with four games plus soonGame there are five entries, so going next
     // from index 4 returns to 0.
     if(currentGame >= sortedgames.Length)
     {
       currentGame = 0;
     }
     sortedgames[currentGame].SetActive(true);
     sortedgames[currentGame].GetComponent<Animator>().SetTrigger("FadeIn");
   }
 
 public void OnPreviousGame()
   {
     hidePreviousGame(currentGame);
    currentGame--;
     // Going back from index 0 lands on the last entry, which is soonGame when it is set.
     if(currentGame < 0)
     {
       currentGame = sortedgames.Length-1;
     }
     sortedgames[currentGame].SetActive(true);
     sortedgames[currentGame].GetComponent<Animator>().SetTrigger("FadeIn");
   }
 
 public void OpenMemoryGame()
 {
     Application.LoadLevel("Jogo Memoria");
 }
 
 public void OpenColorirGame()
 {
     PlayerPrefs.SetInt("Vamos Colorir", 1);
     Application.LoadLevel("Menu Colorir");
 }
 
 public void OpenLigarPontos()
 {
     PlayerPrefs.SetInt("Ligar Pontos", 2);
     Application.LoadLevel("Menu Ligar Pontos");
 }
 
 public void OpenQuebraCabeca()
 {
     PlayerPrefs.SetInt("Quebra Cabeca", 3);
     Application.LoadLevel("Menu Quebra Cabeca");
 }

 public void OpenStickers()
 {
     PlayerPrefs.SetInt("Stickers", 4);
     Application.LoadLevel("Menu Stickers");
 }

 public void OpenColorsMix(){
     PlayerPrefs.SetInt("Color Mix", 5);
     Application.LoadLevel("Tintas_Game");
 }

 public void OpenRunner(){
     PlayerPrefs.SetInt("Runner", 6);
     Application.LoadLevel("RunnerGame");
 }

 /// <summary>
 /// Shuffles the given inspector array in place. At step i, an index from i to the last is picked,
 /// since Random.Range excludes its upper bound, and that entry is swapped into slot i.
 /// </summary>
 private void shuffleGames (GameObject[] games)
   {
       // Loop through array
       for (int i = 0; i < games.Length; i++)
       {
           // Randomize a number between 0 and i (so that the range decreases each time)
           int rnd = Random.Range(i, games.Length);
     
           // Save the value of the current i, otherwise it'll overright when we swap the values
           GameObject temp = games[i];
     
           // Swap the new and old values
           games[i] = games[rnd];
           games[rnd] = temp;
       }

       // soonGame is added after shuffling, so it always stays at the end.
       if(soonGame == null){
           sortedgames = games;
       } else {
           sortedgames = AddItemToArray(games, soonGame);
       }
   }

   public GameObject[] AddItemToArray(GameObject[] original, GameObject itemToAdd)
 {
     // Copies into a new array one entry longer and puts the item in the final slot, leaving the
     // original array unchanged.
     GameObject[] result = new GameObject[original.Length + 1];
     for(int i = 0; i < original.Length; i++)
     {
         result[i] = original[i];
     }
     result[result.Length-1] = itemToAdd;
     
     return result;
 }

}
