/*
 * Builds the memory-card board. Awake loads every resource in the folder named by the saved
 * "theme". LoadScene reads the pair count, destroys any earlier cards and picks that many distinct
 * prefabs, adding each one twice. It then shuffles the list and spawns the cards into the panel
 * sized for that pair count, at the slots "card1", "card2" and onward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class LoadSceneManager : MonoBehaviour {

	public Object[] cards;
	public List<GameObject> contentPanels;
	public List<Object> cardsAux;
	public List<GameObject> listCards;
	public List<GameObject> listCardsInstantiated;
	public int pairNumbers;


	void Awake()
	{
		cards = Resources.LoadAll (PlayerPrefs.GetString("theme", "Frutas"));
    }
	
	public void LoadScene(){
		pairNumbers = PlayerPrefs.GetInt("Game Size", 5);
		clearCards ();
		cardsAux = new List<Object> (cards);
		listCards = new List<GameObject> ();
		listCardsInstantiated = new List<GameObject> ();
		for(int i = 0; i < pairNumbers; i++){
			GameObject cardSelected = GetRandomCard ();
			listCards.Add (cardSelected);
			listCards.Add (cardSelected);
		}
		Shuffle (listCards);
		showContentPanel (pairNumbers);
	}

	void showContentPanel(int pairNumbers){
		// The panels are indexed from two pairs up. For example, 5 pairs selects contentPanels[3]
		// and fills slots card1 to card10.
		int indexContent = pairNumbers - 2;
		for (int i = 0; i < pairNumbers*2; i++) {
			int cardNumber = i + 1;
			string indexGameObject = "card"+cardNumber;
			GameObject cardInstantiated = Instantiate(listCards[i]);
			listCardsInstantiated.Add(cardInstantiated);
			cardInstantiated.transform.SetParent(contentPanels[indexContent].transform);
			cardInstantiated.transform.position = contentPanels[indexContent].transform.FindChild(indexGameObject).position;
			cardInstantiated.transform.localScale = contentPanels[indexContent].transform.FindChild(indexGameObject).localScale;
			
		}
		contentPanels[indexContent].SetActive(true);
	}

	public void clearCards()
	{
		foreach (GameObject card in listCardsInstantiated) {
			Destroy(card);
		}
		foreach (var panel in contentPanels) {
			panel.SetActive(false);
		}

	}

	private void Shuffle(List<GameObject> list)
	{
		int n = list.Count;
		// This is a Fisher–Yates shuffle. Each step swaps position n with a random index from 0 to
		// n. Random.Range with ints excludes the top value, hence n + 1.
		while (n > 1) {
			n--;
			int rand = Random.Range(0,n + 1); 
			GameObject cardRand = list[rand];
			list[rand] = list[n];
			list[n] = cardRand;
		}
		
	}

	private GameObject GetRandomCard()
	{
		GameObject cardSelected;
		int randIndex = Random.Range(0, cardsAux.Count);
		cardSelected = cardsAux[randIndex] as GameObject;
		// Removing the pick means no prefab is chosen twice, so each pair is unique. The theme
		// folder needs at least pairNumbers entries.
		cardsAux.RemoveAt(randIndex);
		return cardSelected;
	}

	void Update () {
	
	}
}
