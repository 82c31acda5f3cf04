import re, subprocess, time, uuid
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


def db_connections():
    """Counts the open connections to the SQL Server stand-in on port 1433."""
    rows = [r.split() for r in open('/proc/net/tcp').read().splitlines()[1:]]
    return sum(r[1].endswith(':0599') and r[3] == '01' for r in rows)


def test_admin_home_buttons_lead_to_card_pages():
    for button in ('pop_card', 'mas_card'):
        r = post(requests.Session(), '/admin/admin_home.aspx', **{button: 'go'})
        assert r.url == URL + '/admin/%s.aspx' % button


@pytest.mark.parametrize('page,other', [('mas_card', 'pop_card'), ('pop_card', 'mas_card')])
def test_inserted_card_is_listed_on_its_page_only(page, other):
    s = requests.Session()
    fields = {k: k + uuid.uuid4().hex for k in ('cid', 'ctype', 'cstype', 'cv', 'ins', 'path')}
    r = post(s, '/admin/%s.aspx' % page, insert='Insert', **fields)
    grid = s.get(URL + '/admin/%s.aspx' % other).text
    for value in fields.values():
        assert '<td>%s</td>' % value in r.text and value not in grid
    assert db_connections() <= 1


def log_in(s, pwd):
    return post(s, '/index.aspx', uid='admin', pwd=pwd, login='Log in')


def test_log_in_shows_user_and_logout_link():
    r = log_in(requests.Session(), 'admin')
    assert r.url == URL + '/admin/admin_home.aspx'
    assert 'welcome admin' in r.text and 'logout.aspx' in r.text
    assert db_connections() <= 1


def test_wrong_password_stays_on_index_logged_out():
    r = log_in(requests.Session(), 'wrong')
    assert r.url == URL + '/index.aspx' and 'wrong user id or password' in r.text
    assert 'welcome' not in r.text and 'logout.aspx' not in r.text


def test_logout_clears_session():
    s = requests.Session()
    log_in(s, 'admin')
    assert s.get(URL + '/logout.aspx').url == URL + '/index.aspx'
    home = s.get(URL + '/admin/admin_home.aspx').text
    assert 'welcome' not in home and 'logout.aspx' not in home
