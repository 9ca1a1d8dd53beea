/*
 * Holds inspector-assigned animation objects, images and text labels for a daily login bonus
 * panel. It is not in the StarChef namespace, and its Start and Update bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyLoginBonusPanel : MonoBehaviour
{
    public GameObject m_MagicParticleAnim = null;
    public GameObject m_MysteryAnim = null;
    public GameObject m_StarGlowAnim = null;
    public Image m_BuyBoard = null;
    public Image m_ItemImage = null;
    public Image m_Bg = null;
    public Image m_Light = null;
    public Image m_MysteryIcon = null;
    public Text m_HeaderText = null;
    public Text m_BonusText = null;
    public Text m_AvailableText = null;
    public Text m_AvailableDayText = null;
	
    void Start()
    {
    }
	
    void Update()
    {
    }
}
