/*
 * Sizes the enemy bar and shows one enemy image per opponent, using the counts from
 * GameMultyPlayer. The handler runs once in Start and again on every player list change,
 * recalculating from scratch each time.
 */
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class EnemysUI : MonoBehaviour
{
    [SerializeField] private List<GameObject> B_enemys = new  List<GameObject>();
    [SerializeField] private RectTransform bg;
    [SerializeField] private Team myTeam;
    [SerializeField] private int enemyNum;
    private void Awake() {
        GameMultyPlayer.Instance.OnPlayerDataNetworkListChanged += GameMultyPlayer_OnPlayerDataNetworkListChanged;
    }
    private void Start() {
        GameMultyPlayer_OnPlayerDataNetworkListChanged();
    }
    private void GameMultyPlayer_OnPlayerDataNetworkListChanged(object sender = null,System.EventArgs e = null)
    {
        myTeam = GameMultyPlayer.Instance.localPlayerdata.playerTeam;
        enemyNum = GameMultyPlayer.Instance.GetEnemyNum();
        // Every image is hidden first, then the first enemyNum are turned back on, so B_enemys
        // must hold at least enemyNum entries.
        SetEnemysUI(enemyNum);
        for (int i = 0;i < enemyNum ;i++)
        {
            B_enemys[i].SetActive(true);
        }
    }
    public void SetEnemysUI(int enemyCount)
    {
        foreach (GameObject Image in B_enemys)
        {
            Image.SetActive(false);
        }

        // With no background the resize is skipped, but the images have already been hidden.
        if (!bg) return; 
        Vector2 size = bg.sizeDelta;
        // Each enemy adds 178 units of width: 3 enemies give 534, and 0 enemies give a zero-width
        // bar.
        size.x = 178 * enemyCount;
        bg.sizeDelta = size;
    }
    private void OnDestroy()
    {
        GameMultyPlayer.Instance.OnPlayerDataNetworkListChanged -= GameMultyPlayer_OnPlayerDataNetworkListChanged;
    }
}
