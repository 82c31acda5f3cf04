import re, subprocess, time
import pytest, requests

URL = 'http://127.0.0.1:8080'


@pytest.fixture(scope='module', autouse=True)
def site():
    proc = subprocess.Popen(['./start.sh'])
    for _ in range(180):
        try:
            if requests.get(URL + '/index.aspx').ok:
                break
        except requests.ConnectionError:
            pass
        time.sleep(1)
    yield
    proc.terminate()
    proc.wait()


def post(s, page, **fields):
    """Posts the page's form back with its hidden fields and the given controls."""
    data = dict(re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', s.get(URL + page).text))
    data.update({'ctl00$body$' + k: v for k, v in fields.items()})
    return s.post(URL + page, data=data)


def test_admin_home_buttons_lead_to_card_pages():
    for button in ('pop_card', 'mas_card'):
        r = post(requests.Session(), '/admin/admin_home.aspx', **{button: 'go'})
        assert r.url == URL + '/admin/%s.aspx' % button

